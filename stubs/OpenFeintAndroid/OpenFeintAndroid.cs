// Stand-in for the OpenFeint Android bridge, the online leaderboard and achievement service, which
// can't be had here. Written for this project from what Score calls: it keeps what is submitted and
// writes one line to standard output per submission.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OpenFeintAndroid : MonoBehaviour
{
	public static string _SURVIVOR = "survivor", _AIR_TRAFFIC = "air traffic control", _EAGLE_EYE = "eagle eye",
		_PARACHUTE_PHOBIA = "parachute phobia", _NO_MERCY = "no mercy", _PRIME_MULTIPLIER = "prime multiplier",
		_SCORE_1000 = "1k", _SCORE_5000 = "5k", _SCORE_10000 = "10k", _SCORE_25000 = "25k",
		_SCORE_50000 = "50k", _SCORE_100000 = "100k", _SCORE_200000 = "200k";

	// The achievements earned, as the service keeps them for the player.
	public static HashSet<string> achievements = new HashSet<string>();
	public List<string> submitted = new List<string>();

	public static OpenFeintAndroid getInstance(string objectName)
	{
		GameObject go = GameObject.Find(objectName);
		OpenFeintAndroid instance = go.GetComponent<OpenFeintAndroid>();
		return instance ? instance : go.AddComponent<OpenFeintAndroid>();
	}

	public void init()
	{
		// There is no service to connect to.
	}

	public void submitScorePoints(int points) { submit("points " + points); }
	public void submitScoreTime(float time) { submit("time " + time); }
	public void submitScoreDoubles(int doubles) { submit("doubles " + doubles); }

	public void submitAchievement(string id)
	{
		achievements.Add(id);
		submit("achievement " + id);
	}

	public static bool hasAchievement(string id)
	{
		return achievements.Contains(id);
	}

	void submit(string what)
	{
		submitted.Add(what);
		Console.WriteLine("OpenFeint: " + what);
	}
}
