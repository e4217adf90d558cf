using UnityEngine;

/// <summary>
/// Plays the game's sounds through the AudioSource on "God", whose own clip is the looping ambient
/// sound. Effects play only while Config.sound is on.
/// </summary>
public class GameSound : MonoBehaviour
{
	public AudioClip cannonShot;
	public AudioClip overheat;
	public AudioClip multiplierDown;
	public AudioClip multiplierUp;
	public AudioClip gameOver;
	
	public static GameSound getInstance()
	{
		return (GameSound) GameObject.Find("God").GetComponent(typeof(GameSound));
	}
	
	public virtual void playCannonShot()
	{
		play(cannonShot, 1);
	}
	
	public virtual void playOverheat()
	{
		play(overheat, 1);
	}
	
	public virtual void playMultiplierDown()
	{
		play(multiplierDown, 1);
	}
	
	public virtual void playGameOver()
	{
		play(gameOver, 1);
	}
	
	// Each level sounds a little higher than the one before.
	public virtual void playMultiplierUp(int level)
	{
		play(multiplierUp, 1 + level * 0.05f);
	}
	
	public virtual void stopAmbient()
	{
		audio.Stop();
	}
	
	private void play(AudioClip clip, float pitch)
	{
		if (Config.sound)
		{
			audio.pitch = pitch;
			audio.PlayOneShot(clip);
		}
	}
}
