/// <summary>
/// Global settings: the chosen table, and vibration, which starts on.
/// </summary>
public static class Settings {

	public enum Table { Hockey, Cosmos }

	public static Table table;
	public static bool vibration = true;
}
