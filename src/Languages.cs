/// <summary>
/// The languages a voice clip can be in.
/// </summary>
public static class Languages
{
	public enum Language
	{
	}
}
