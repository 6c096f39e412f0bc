/*
 * Builds the level map screen. Awake fills each level's mask with enemy avatars and hides the
 * second slot on one-player levels. Start unlocks the first level, hides the locks of unlocked
 * levels, highlights the last unlocked level and sets a scroll target. FixedUpdate then scrolls
 * the view toward that target once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapManager : MonoBehaviour {

	public GameObject[] Levels;
	public GameObject[] Locks;
	public GameObject[] images;
	int number;
	public ScrollRect scrolRect;
	public float ScrolValue;
    public GameObject[] Masks;
    public GameObject[,] characters;
    public GameObject tlcImage;
	private bool Scroll = true;

    void Awake () {
        Masks = new GameObject[Levels.Length];
        characters = new GameObject[Levels.Length, 2];
        for (int i = 0; i < Levels.Length; i++)
        {
            Masks[i] = Levels[i].transform.GetChild(0).transform.gameObject;
            for (int j = 0; j < 2; j++)
            {
                characters[i, j] = Masks[i].transform.GetChild(j).transform.gameObject;
                characters[i, j].GetComponent<Image>().sprite = PrefabsContainer.instance.playerAvatars[CanvasManager.Enemies[i,j]-1];
                // This holds only when the level has fewer than j+1 players, so on a one-player
                // level the second avatar hides and the first is recentred vertically.
                if (j > GameConstants.LevelPlayers[i] - 1)
                {
                    characters[i, j].gameObject.SetActive(false);
                    characters[i, 0].transform.localPosition = new Vector3(0, -31, 0);
                }
            }
        }
    }

	void Start () {
		GameConstants.mode = GameConstants.GameMode.MAP_MATCH;
		GameConstants.unlockItem ("1_Level_1");
		// Each unlocked level adds 1/Levels.Length to the scroll target, and number ends as the
		// last unlocked index; with 10 levels and 3 unlocked, ScrolValue grows by 0.3 and number
		// is 2.
		for(int i=0;i<Levels.Length;i++){
			if(GameConstants.isItemUnlocked (GameConstants.EpisodeNumber + "_Level_" +(i+1))){
				Locks[i].SetActive (false);
				number = i;
				ScrolValue = ScrolValue + (1f/Levels.Length);
			}
		}
		if (GameConstants.levelChair [number] || GameConstants.levelTable [number] || GameConstants.levelLadder [number]) {
			tlcImage.GetComponent<RectTransform> ().parent = Levels [number].gameObject.transform;
			tlcImage.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		} else {
			tlcImage.gameObject.SetActive (false);
		}

		for(int i=0;i<images.Length;i++){
			images [i].SetActive (false);
		}	
			
		images [number].SetActive (true);
		iTween.ScaleTo( images[number].gameObject, iTween.Hash ("x"     , 0.85f, "y"        , 0.85f, "Time"  , 1f, "ignoretimescale", true,
			"EaseType", "easeOutBounce", "LoopType"                        , "pingPong"                                ) );
	}

	void FixedUpdate(){
		// Scrolling stops for good once the position is within 0.05 of the target, because Scroll
		// is never set back to true.
		if (scrolRect.horizontalNormalizedPosition < ScrolValue-0.05f && Scroll) {
			scrolRect.horizontalNormalizedPosition += 0.01f + Time.deltaTime / 2f;
		} else {
			Scroll = false;
		}
	}
	public void openYoutubeChannel(){
		BackgroundMusicController.instance.playButtonClickSound ();
		Application.OpenURL ("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}
}
