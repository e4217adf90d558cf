using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Does the engine's part for the scripts: builds the scene that they look up by name, calls Start
/// once and Update every frame, feeds in the screen, the time and each frame's input, and tells
/// what the screen shows.
/// </summary>
public class Game
{
	public const float STEP = 0.04f;
	public int frame = 0;
	public GameObject god, cannon, overlay;
	public AimTouch aimTouch;
	public FireTouch fireTouch;
	public GUIText overheatText;
	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	Dictionary<GUIText, string> shownTexts = new Dictionary<GUIText, string>();
	
	public Game(bool android)
	{
		GameObject.scene.Clear();
		Resources.prefabs.Clear();
		Screen.width = 960;
		Screen.height = 640;
		Time.time = 0;
		Time.deltaTime = STEP;
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		
		god = new GameObject("God");
		AudioSource source = god.AddComponent<AudioSource>();
		source.clip = new AudioClip("ambient");
		source.loop = true;
		source.Play(); // on awake, as the scene sets it
		GameSound sound = god.AddComponent<GameSound>();
		sound.cannonShot = new AudioClip("cannonShot");
		sound.overheat = new AudioClip("overheat");
		sound.multiplierDown = new AudioClip("multiplierDown");
		sound.multiplierUp = new AudioClip("multiplierUp");
		sound.gameOver = new AudioClip("gameOver");
		god.AddComponent<PlaneGenerator>();
		god.AddComponent<Score>();
		
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>().orthographicSize = 25;
		cam.transform.position = new Vector3(0, 0, -10);
		
		// The controls, at viewport positions with pixel sizes: the stick bottom left, the fire
		// button bottom right. The stick's touch area comes first, so the cannon turns in the
		// frame that it is aimed.
		aimTouch = control("JoyTouchArea", 0.12f, 200).gameObject.AddComponent<AimTouch>();
		control("JoyArea", 0.12f, 200);
		control("JoyAreaPressed", 0.12f, 200).enabled = false;
		control("JoyStick", 0.12f, 60);
		
		cannon = new GameObject("canhao");
		child(cannon, "canhaoPontaJ1").transform.localPosition = new Vector3(-8, 0, 0);
		overlay = new GameObject("canhaoOverlay");
		foreach (string path in new[] { "canhaoBase/baseFrente/baseGrande1", "canhaoBase/baseFrente/basePequena", "canhaoBase/baseTraseira/baseGrande2", "canhaoPontaJ1/canhaoPontaJ2/canhaoBase 1", "canhaoPontaJ1/canhaoPontaJ2/canhaoBase 1/canhaoMeio", "canhaoPontaJ1/canhaoPontaJ2/canhaoBase 1/canhaoMeio/canhaoPonta" })
			child(overlay, path).AddComponent<Renderer>();
		foreach (GameObject go in new[] { cannon, overlay })
		{
			go.transform.position = new Vector3(0, -20, 0);
			go.AddComponent<CannonRoller>();
			go.AddComponent<Animation>().states["fire"] = new AnimationState();
		}
		
		overheatText = new GameObject("CannonOverHeating").AddComponent<GUIText>();
		overheatText.text = "CANNON OVERHEATING";
		overheatText.transform.position = new Vector3(0.5f, 0.6f, 0);
		overheatText.gameObject.AddComponent<CannonOverHeatController>();
		
		fireTouch = control("FireArea", 0.88f, 160).gameObject.AddComponent<FireTouch>();
		control("FireAreaPressed", 0.88f, 160).enabled = false;
		GameObject missile = prefab("Missile");
		missile.AddComponent<Rigidbody>();
		missile.AddComponent<MissileController>();
		fireTouch.missilePrefab = missile.transform;
		foreach (string name in new[] { "PointsAdded", "KillText", "CruelBonusText" })
			prefab(name).AddComponent<GUIText>();
		
		GameObject resultBg = new GameObject("ResultBg");
		resultBg.AddComponent<GUITexture>().enabled = false;
		resultBg.AddComponent<GUIText>().enabled = false;
		resultBg.AddComponent<ResultPresenter>();
	}
	
	static GUITexture control(string name, float x, float size)
	{
		GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
		texture.transform.position = new Vector3(x, 0.15f, 0);
		texture.pixelInset = new Rect(-size / 2, -size / 2, size, size);
		return texture;
	}
	
	static GameObject child(GameObject parent, string path)
	{
		Transform t = parent.transform;
		foreach (string name in path.Split('/'))
		{
			Transform next = t.children.FirstOrDefault(c => c.gameObject.name == name);
			if (!next)
				(next = new GameObject(name).transform).parent = t;
			t = next;
		}
		return t.gameObject;
	}
	
	// Kept out of the scene: registered for Resources.Load or handed to a script.
	static GameObject prefab(string name)
	{
		GameObject go = new GameObject(name);
		GameObject.scene.Remove(go);
		Resources.prefabs[name] = go;
		return go;
	}
	
	/// <summary>
	/// Runs a frame on a line of input words: "mouse X Y", "touch PHASE X Y" (once per finger),
	/// "down NAME" (a button pressed this frame), "hold NAME" (held), "axis NAME VALUE"; and
	/// tells what the screen shows after it.
	/// </summary>
	public string step(string line)
	{
		Input.touches.Clear();
		Input.axes.Clear();
		Input.buttonsHeld.Clear();
		Input.buttonsDown.Clear();
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length; i++)
		{
			switch (words[i])
			{
			case "mouse": Input.mousePosition = new Vector3(number(words[++i]), number(words[++i]), 0); break;
			case "touch": Input.touches.Add(new Touch { phase = Enum.Parse<TouchPhase>(words[++i]), position = new Vector2(number(words[++i]), number(words[++i])) }); break;
			case "down": Input.buttonsDown.Add(words[++i]); break;
			case "hold": Input.buttonsHeld.Add(words[++i]); break;
			case "axis": Input.axes[words[++i]] = number(words[++i]); break;
			default: throw new FormatException("unknown input word: " + words[i]);
			}
		}
		
		frame++;
		Time.time = frame * STEP;
		foreach (MonoBehaviour script in scripts())
			if (started.Add(script))
				call(script, "Start");
		foreach (MonoBehaviour script in scripts())
			if (script.enabled)
				call(script, "Update");
		return screen();
	}
	
	static float number(string word)
	{
		return float.Parse(word, System.Globalization.CultureInfo.InvariantCulture);
	}
	
	static List<MonoBehaviour> scripts()
	{
		return Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
	}
	
	// As Unity calls them, whatever their access.
	static void call(MonoBehaviour script, string method)
	{
		MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null)
			m.Invoke(script, null);
	}
	
	// The frame, the cannon's z rotation, the textures that are on, the overheat text's alpha, the
	// missiles fired and each text that is new or changed.
	string screen()
	{
		string shown = "frame " + frame + " z=" + cannon.transform.eulerAngles.z.ToString("0.0")
			+ " on=" + string.Join(",", Object.FindObjectsOfType(typeof(GUITexture)).Cast<GUITexture>().Where(t => t.enabled).Select(t => t.gameObject.name))
			+ " overheat=" + overheatText.material.color.a.ToString("0.00")
			+ " missiles=" + Object.FindObjectsOfType(typeof(MissileController)).Count(m => !((MissileController)m).isFake);
		foreach (GUIText t in Object.FindObjectsOfType(typeof(GUIText)))
		{
			if (shownTexts.GetValueOrDefault(t, "") != t.text)
				shown += " " + t.gameObject.name + "=\"" + t.text.Replace("\n", " / ") + "\"";
			shownTexts[t] = t.text;
		}
		return shown;
	}
}
