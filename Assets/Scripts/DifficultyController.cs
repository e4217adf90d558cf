/// <summary>
/// Settings that make the game harder or easier.
/// </summary>
public class DifficultyController
{
	// Seconds that FireTouch waits before it gives back one round.
	public static float ammoIncreaseItvl = 0.5f;
}
