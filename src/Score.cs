/// <summary>
/// Global top and bottom scores, which ResetScore sets to zero.
/// </summary>
public static class Score {

	public static int top, bot;

	public static void ResetScore() {
		top = 0;
		bot = 0;
	}
}
