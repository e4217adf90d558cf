using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new scene of the example, with the statics that outlive a scene set
/// back, PlayerPrefs in a fresh folder and standard output kept to read the sounds.
/// </summary>
public abstract class GameTest
{
	protected Game game;
	protected StringWriter output = new StringWriter();
	
	protected GameTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		AimTouch.ANGLE = 0;
		AimTouch.pendingShot = false;
		AimTouch.queuedTANGLES = new UnityScript.Lang.Array();
		AimTouch.INCREMENTAL_CONTROL = false;
		Config.IS_ALTERNATE_MODE = false;
		Config.openfeint = true;
		DifficultyController.ammoIncreaseItvl = 0.5f;
		OpenFeintAndroid.achievements.Clear();
		Console.SetOut(output);
	}
	
	// A new scene, and its first frame: the Start calls.
	protected void start(bool android = false)
	{
		game = new Game(android);
		game.step("");
	}
	
	protected static MissileController[] missiles()
	{
		return Object.FindObjectsOfType(typeof(MissileController)).Cast<MissileController>().Where(m => !m.isFake).ToArray();
	}
	
	protected static Transform at(float x)
	{
		Transform t = new GameObject("target").transform;
		t.position = new Vector3(x, 10, 0);
		return t;
	}
	
	protected static string[] texts()
	{
		return Object.FindObjectsOfType(typeof(GUIText)).Cast<GUIText>().Select(t => t.text).ToArray();
	}
}
