/*
 * Stand-in for the NGUI plug-in's widgets, used as the scripts use them: components that hold the
 * values written into them (a label's text, a sprite's name, colour and fill, a slider's value, a
 * toggle's state, a button's sprites and whether it is enabled). Localization keeps the language and
 * returns a key's text from the table in Resources/Localization.txt (NGUI's CSV form: a header
 * "KEY,English,..." then a line a key), else the key; LoadAndSelect makes every live UILocalize
 * write its key's text into its label. TweenRotation turns its object from "from" to "to" over its
 * duration while enabled.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIBasicSprite : UIWidget
{
	public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
	public string spriteName = "";
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
	public Color defaultColor = Color.white;
}

public class UIButton : UIButtonColor
{
	public string normalSprite = "";
	public string hoverSprite = "";
	public string pressedSprite = "";
	public bool isEnabled = true;
}

public class UIProgressBar : UIWidgetContainer
{
	public float value = 1f;
}

public class UISlider : UIProgressBar
{
}

public class UIToggle : UIWidgetContainer
{
	public bool value;

	// a tap on the toggle flips it
	public void OnClick()
	{
		value = !value;
	}
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	protected float elapsed;

	void OnEnable()
	{
		elapsed = 0;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localEulerAngles = Vector3.Lerp(from, to, duration <= 0 ? 1f : elapsed / duration);
	}
}

public class TypewriterEffect : MonoBehaviour
{
	/// <summary>Types its label again from the start; here the label shows at once.</summary>
	public void ResetToBeginning() { }
}

public class UILocalize : MonoBehaviour
{
	public string key = "";

	public string value
	{
		set
		{
			UILabel label = GetComponent<UILabel>();
			if (label != null)
			{
				label.text = value;
			}
		}
	}

	void OnEnable()
	{
		OnLocalize();
	}

	void OnLocalize()
	{
		if (!string.IsNullOrEmpty(key))
		{
			value = Localization.Get(key);
		}
	}
}

public static class Localization
{
	static Dictionary<string, string[]> table;
	static string[] languages = new string[0];
	static string current = "English";

	public static string language
	{
		get { return current; }
		set
		{
			if (current != value)
			{
				LoadAndSelect(value);
			}
		}
	}

	static void Load()
	{
		if (table != null)
		{
			return;
		}
		table = new Dictionary<string, string[]>();
		TextAsset csv = Resources.Load("Localization") as TextAsset;
		if (csv == null)
		{
			return;
		}
		string[] lines = csv.text.Replace("\r", "").Split('\n');
		languages = lines[0].Split(',').Skip(1).ToArray();
		foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
		{
			string[] cells = line.Split(',');
			table[cells[0]] = cells.Skip(1).ToArray();
		}
	}

	public static bool LoadAndSelect(string value)
	{
		Load();
		current = value;
		foreach (UILocalize localize in Object.FindObjectsOfType<UILocalize>())
		{
			localize.SendMessage("OnLocalize");
		}
		return true;
	}

	public static string Get(string key)
	{
		Load();
		string[] texts;
		int column = System.Array.IndexOf(languages, current);
		if (table.TryGetValue(key, out texts) && column >= 0 && column < texts.Length && texts[column].Length > 0)
		{
			return texts[column];
		}
		return key;
	}
}
