/// <summary>
/// The game's settings.
/// </summary>
public class Config
{
	// Alternate mode: holding Jump keeps firing, and ammo is not limited.
	public static bool IS_ALTERNATE_MODE = false;
	public static bool sound = true;
	// Submits scores and achievements to OpenFeint at game over.
	public static bool openfeint = true;
}
