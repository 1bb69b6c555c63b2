/// <summary>
/// Holds the language in use in one static field; English is its only value.
/// </summary>
public class Localization
{
	public enum Language
	{
		English
	}

	public static Localization.Language CurLanguage;
}
