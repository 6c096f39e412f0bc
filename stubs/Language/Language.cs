/*
 * Stand-in for the small localisation package (Language, LanguageCode): Get returns a key's text in
 * the language that NGUI's Localization has selected, from the same table.
 */
public enum LanguageCode
{
	EN,
	FR,
	DE,
	ES,
	IT,
	PT,
	RU
}

public static class Language
{
	public static string Get(string key)
	{
		return Localization.Get(key);
	}
}
