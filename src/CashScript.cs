using UnityEngine;

/// <summary>
/// Static instance lets other code call enableNow without holding a reference.
/// </summary>
public class CashScript : MonoBehaviour
{
	public static CashScript instance;
	public UILabel valueLabel;
	public int cashValue;
	public GameObject cashBg;

	private void Start()
	{
		instance = this;
		// The counter stays visible only in daily challenge mode; in every other mode the whole
		// object is hidden at start.
		if (GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Each call adds one to cashValue, shows it, and slides the panel up to local y 0 over half a
	/// second; hideNow runs three seconds later and slides it down to y -200.
	/// </summary>
	public void enableNow()
	{
		cashBg.SetActive(true);
		cashValue++;
		valueLabel.text = string.Empty + cashValue;
		iTween.MoveTo(cashBg, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f, "islocal", true));
		Invoke("hideNow", 3f);
	}

	private void OnEnable()
	{
	}

	private void hideNow()
	{
		iTween.MoveTo(cashBg, iTween.Hash("y", -200, "easetype", iTween.EaseType.easeInOutSine, "time", 1f, "islocal", true));
	}

	private void Update()
	{
	}
}
