/*
 * A scene-persistent singleton that keeps the current selections in memory and stores progress in
 * PlayerPrefs. The stored progress is the chosen own team, the highest unlocked map, the highest
 * unlocked country per map, and stars per country code. teamsForContinent supplies the country
 * codes for maps 0 to 5. The reset and unlock-all loops walk those six maps to build every per-map
 * and per-country key.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour 
{
	[HideInInspector]
	public int selectedMapNumber = 0;
	[HideInInspector]
	public int selectedCountryNumber = 0;
	[HideInInspector]
	public string selectedOponentCountry = string.Empty;
	[HideInInspector]
	public string selectedOwnCountry = string.Empty;
	[HideInInspector]
	public int totalNumberOfMaps = 5;

	private static LevelSelectionManager mInstance = null;
	
	public static LevelSelectionManager instance 
	{
		get 
		{
			return mInstance;
		}
	}
	
	public void Awake()
	{
		// The first instance survives scene loads and later copies destroy themselves, so instance
		// always refers to the first one.
		if (mInstance == null) 
		{
			mInstance = this;
			DontDestroyOnLoad(this.gameObject);
		} 
		else 
		{
			Destroy(this.gameObject);
		}
	}
	
	void Start ()
	{
		// The saved team is read only here, so later calls to setSelectedOwnTeam do not change
		// selectedOwnCountry by themselves.
		selectedOwnCountry = selectedOwnTeam();	
		Time.timeScale = 1;
	}

	public string[] teamsForContinent(int continent) {
		switch (continent) {
		case 0:
			return new string[]{"USA", "MEX"};
		case 1:
			return new string[]{"HON","CRC","COL","ECU","BRA","CHI","URU","ARG"};
		case 2:
			return new string[]{"ALG","GHA","NGA","CIV","CMR"};
		case 3:
			return new string[]{"AUS"};
		case 4:
			return new string[]{"IRN","JPN","KOR"};
		case 5:
			return new string[]{"RUS","ENG","NED","GER","BEL","FRA","SUI","CRO","BIH","ESP","POR","ITA","GRE"};
		default:
			// Any other index yields two empty names, so key loops over it would touch the bare
			// "STARS_" key.
			return new string[]{string.Empty,string.Empty};
		}
	}

	public string selectedOwnTeam()
	{
		return PlayerPrefs.GetString("SELECTED_OWN_TEAM", string.Empty);
	}

	public void setSelectedOwnTeam(string teamName)
	{
		PlayerPrefs.SetString("SELECTED_OWN_TEAM", teamName);
		PlayerPrefs.Save();
	}

	public int highestUnlockedMap()
	{
		return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_MAP", 0);
	}

	public void setHighestUnlockedMap(int mapNumber)
	{
		PlayerPrefs.SetInt("HIGHEST_UNLOCKED_MAP", mapNumber);
		PlayerPrefs.Save();
	}

	public int highestUnlockedCountryForMap(int mapNumber)
	{
		return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, 0);
	}

	public void setHighestUnlockedCountryForMap(int mapNumber, int countryNumber)
	{
		PlayerPrefs.SetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, countryNumber);
		PlayerPrefs.Save();
	}

	public int getStarsForCountry(string countryName)
	{
		return PlayerPrefs.GetInt("STARS_" + countryName, 0);
	}

	public void setStarsForCountry(string countryName, int stars)
	{
		// Stars never decrease: with 2 stored, passing 1 keeps 2 and passing 3 writes 3. Unlike
		// the other setters, this one does not call PlayerPrefs.Save.
		if (stars > getStarsForCountry(countryName)) {
			PlayerPrefs.SetInt("STARS_" + countryName, stars);
		}
	}

	public void resetLevelData()
	{
		// This writes through the static instance rather than this object; they differ only when
		// called on a non-singleton copy.
		instance.selectedOwnCountry = string.Empty;
		instance.selectedOponentCountry = string.Empty;
		PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_MAP");
		PlayerPrefs.DeleteKey("SELECTED_OWN_TEAM");
		for(int i = 0; i <= 5; i++)
		{
			PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + i);
			string[] countries = teamsForContinent(i);
			for(int j = 0; j < countries.Length; j++)
			{
				PlayerPrefs.DeleteKey("STARS_" + countries[j]);
			}
		}
	}

	public void unlockAllItems()
	{
		setHighestUnlockedMap(5);
		for(int i = 0; i <= 5; i++)
		{
			string[] countries = teamsForContinent(i);
			// This stores the last country index of each map, so map 1 with eight teams gets 7.
			setHighestUnlockedCountryForMap(i,countries.Length-1);
			for(int j = 0; j < countries.Length; j++)
			{
				setStarsForCountry(countries[j],3);
			}
		}
	}
}
