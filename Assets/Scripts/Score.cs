/*
 * Tracks one run's score, prime-number multiplier and statistics in static state. Game objects
 * report to it through static event methods such as soldierKilled, shot and missedShot. Each kill
 * event first advances the multiplier through updateMultiplier and levelUp, then adds the kill's
 * base points times the new multiplier and spawns floating GUI text at the hit position. Landed
 * soldiers are sorted into left and right lists, and once four have landed the planes stop and the
 * soldiers are sent to fixed attack points. At game end showScoreOverlay runs once to show
 * results, play sounds, store highscores and the play count in PlayerPrefs, and optionally submit
 * scores and achievements through OpenFeintAndroid; Start must run before events arrive, since it
 * resets the statics and loads the text prefabs and camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class Score: MonoBehaviour {
	
	/// <summary>
	/// Total landed soldiers, counted across both sides, at which processSoldierCount stops the
	/// planes and sends the soldiers against the cannon.
	/// </summary>
	private const int MAX_SOLDIERS_LANDED = 4;
	/// <summary>
	/// Kill identifiers handled by the switch in updateMultiplier; NO_KILL advances nothing and
	/// only plays the multiplier-down sound.
	/// </summary>
	private const int SOLDIER_KILL = 0, PARACHUTE_KILL = 1, DOUBLE_KILL = 2, HELI_KILL = 3, BOMBER_KILL = 4, BOMB_KILL = 5, NO_KILL = 6;
	
	public GameObject m, s;
	/// <summary>
	/// Set in Start from the God object, and fetched again in Update through GameSound.getInstance
	/// when sound is enabled and the reference is missing.
	/// </summary>
	public static GameSound gameSoundScript;
	
	public static Camera cam;
	/// <summary>
	/// Prefabs loaded from Resources in Start; the show methods clone them as floating text and do
	/// nothing while their prefab is unset.
	/// </summary>
	public static Transform pointsAdded, doubleKill, cruelBonus;
	private static GUIText mText, sText;
	
	
	/// <summary>
	/// Transforms of landed soldiers, split by the sign of their x position; they are static, so
	/// Start clears them for each new run.
	/// </summary>
	private static List<Transform> soldiersLeft = new List<Transform>(), soldiersRight = new List<Transform>();

	/// <summary>
	/// multiplierLevel indexes both tables below and ranges from 0 to 25; multiplierStep counts
	/// qualifying kills toward the next level.
	/// </summary>
	private static int multiplierLevel = 0, multiplierStep = 0;
	/// <summary>
	/// Multiplier value per level; the last entry, 97, is also the target for the prime multiplier
	/// achievement.
	/// </summary>
	private static int[] multiplier = {1, 2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37, 41, 43, 47, 53, 59, 61, 67, 71, 73, 79, 83, 89, 97};
	/// <summary>
	/// Kills needed per level, indexed by multiplierLevel, so this table must have at least as many
	/// entries as multiplier.
	/// </summary>
	private static int[] multiplierStepsRequired = {4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4};
	private static float points;
	/// <summary>
	/// Base points per kill type; a kill adds its base times the multiplier as it stands after that
	/// kill updated it, e.g. a soldier at multiplier 3 earns 15.
	/// </summary>
	private static int SOLDIER_KILL_PTS = 5, PARACHUTE_KILL_PTS = 20, DOUBLE_KILL_PTS = 50, HELI_KILL_PTS = 2, BOMBER_KILL_PTS = 2, BOMB_KILL_PTS = 10;
	
	/// <summary>
	/// Counts down in Update and is put back to KILL_TIMEOUT by every kill event and whenever it
	/// runs out.
	/// </summary>
	private static float activityTimer;
	public static float KILL_TIMEOUT = 4000.0f; // in seconds
	private static int killsBeforeTimeout;
	
	// kills for this run and total
	private static int killsRun, killsTotal;
	public static int soldiersHit, parachutesHit, doubleHits, helisHit, bombersHit, bombsHit;
	/// <summary>
	/// Run lengths of parachute hits and of soldier-without-parachute kills; soldierKilled resets
	/// both, and the other kills leave them alone.
	/// </summary>
	public static int consecutiveCruels, consecutiveDoubleKills;
	/// <summary>
	/// Highest multiplier value reached this run; missedShot lowers the level but never this
	/// maximum.
	/// </summary>
	public static int maxMultiplier = 0;
	/// <summary>
	/// Seconds of play, advanced in Update only while the score overlay is hidden;
	/// timeWithoutMissing returns to 0 on each missed shot.
	/// </summary>
	public static float survivedTime = 0, timeWithoutMissing = 0, maxTimeWithoutMissing = 0;
	public static int maxConsecutiveCruels, maxConsecutiveDoubleKills;
	
	// control score overlay display
	private static bool scoreOverlayStarted = false;
	/// <summary>
	/// Time.time at the moment the overlay first opened.
	/// </summary>
	private static float scoreOverlayTime = 0.0f;
	
	/// <summary>
	/// Step increment used by the latest updateMultiplier call.
	/// </summary>
	private static int curInc;

	
	/**
	 * Getters and setters
	 * */
	public static int getMultiplier() {
		return multiplier[multiplierLevel];
	}
	
	public static float getMultiplierProgressFraction() {
		// Share of the current level completed, e.g. 2 of 4 steps gives 0.5; at the top level
		// updateMultiplier pins the step, so this reads 1.
		return (float)multiplierStep / (float)multiplierStepsRequired[multiplierLevel];
	}
	
	public static float getCurrentScore() {
		return points;
	}
	
	
	/**
	 * Reset Singleton Instance
	 * */
	public static void clearStatic() {
		
	}
	
	/**
	 * Initialisation
	 * */
	void Start() {
		// Every static is reset here because static fields keep their values across scene loads
		// and runs.
		points = 0;
		multiplierLevel = 0; multiplierStep = 0; maxMultiplier = 0;
		activityTimer = KILL_TIMEOUT;
		killsBeforeTimeout = 0; 
		killsRun = 0; killsTotal = 0;
		soldiersHit = 0; parachutesHit = 0; doubleHits = 0; helisHit = 0; bombersHit = 0; bombsHit = 0;
		
		consecutiveCruels = 0; consecutiveDoubleKills = 0; maxConsecutiveCruels = 0; maxConsecutiveDoubleKills = 0;
		
		survivedTime = 0;
		timeWithoutMissing = 0; maxTimeWithoutMissing = 0;
		scoreOverlayStarted = false;
		
		soldiersLeft.Clear(); soldiersRight.Clear();
		
		// Load Score Textures
		pointsAdded = ((GameObject) Resources.Load("PointsAdded")).GetComponent<Transform>();
		// Like the line before, each Resources.Load result is cast to GameObject, so the named
		// prefabs must exist in a Resources folder.
		doubleKill = ((GameObject) Resources.Load("KillText")).GetComponent<Transform>();
		cruelBonus = ((GameObject) Resources.Load("CruelBonusText")).GetComponent<Transform>();
		cam = Camera.main;
		
		
		// A scene object named God must carry the GameSound component.
		GameObject god = GameObject.Find("God");
		gameSoundScript = god.GetComponent<GameSound>();
			
	}
	
	void Update() {
		// Recovers the sound reference lazily when sound is enabled but Start found none.
		if (Config.sound && !gameSoundScript) {
			gameSoundScript = GameSound.getInstance();
		}
		
		// increment timer on active game screen
		if (!isShowingScore()) {
			// These timers freeze once the results overlay is up, so the stored survival time
			// counts play time only.
			survivedTime += Time.deltaTime;
			timeWithoutMissing += Time.deltaTime;
			
			// Keeps the longest miss-free stretch, e.g. 200 s, then a miss, then 50 s leaves the
			// maximum at 200.
			if (timeWithoutMissing > maxTimeWithoutMissing) {
				maxTimeWithoutMissing = timeWithoutMissing;
			}
		}
		
		
		// Unlike the survival timers, this countdown keeps running while the overlay shows.
		activityTimer -= Time.deltaTime;
		if (activityTimer < 0) {
			activityTimedOut();
			activityTimer = KILL_TIMEOUT;
		}
		
	}
	
	private static void showPoints(int points, Transform t) {
		if (pointsAdded) {
			
			
			// Converts the world position to pixels, then divides by the screen size to get the 0
			// to 1 coordinates GUIText uses; on a 960 px wide screen, pixel x 480 becomes 0.5.
			Vector3 screenPos = cam.WorldToScreenPoint(t.position);
			
			screenPos.x = screenPos.x/Screen.width;
			screenPos.y = screenPos.y/Screen.height;
			
			Transform pa = Instantiate(pointsAdded, screenPos, Quaternion.identity) as Transform;
			GUIText pat = pa.gameObject.GetComponent<GUIText>();
						
			// Positive and zero values get a plus sign, so 0 shows as +0; negative values already
			// carry their minus.
			if (points >= 0) {
				pat.text = "+" + points;
			} else {
				pat.text = string.Empty + points;
			}
        }
	}
	
	private static void showDoubleKill(Transform t) {
		if (doubleKill) {
			
			
			// Same screen-fraction placement as showPoints.
			Vector3 screenPos = cam.WorldToScreenPoint(t.position);
			
			screenPos.x = screenPos.x/Screen.width;
			screenPos.y = screenPos.y/Screen.height;
			
			Transform pa = Instantiate(doubleKill, screenPos, Quaternion.identity) as Transform;
			GUIText pat = pa.gameObject.GetComponent<GUIText>();
						
			pat.text = "DOUBLE KILL";
        }
	}
	
	private static void showCruelty(Transform t) {
		if (cruelBonus) {
			
			
			Vector3 screenPos = cam.WorldToScreenPoint(t.position);
			
			screenPos.x = screenPos.x/Screen.width;
			screenPos.y = screenPos.y/Screen.height;
			
			Transform pa = Instantiate(cruelBonus, screenPos, Quaternion.identity) as Transform;
			GUIText pat = pa.gameObject.GetComponent<GUIText>();
						
			pat.text = "CRUEL";
        }
	}

	
	
	
	
	
	private static void activityTimedOut() {
	}
	
	private static void resetActivityTimeout() {
		activityTimer = KILL_TIMEOUT;
	}
	
	private static void updateScore() {
	}
	
	
	/**
	 * EVENTS: --------------------------------------------------------------------------------
	 * */
	public static void shot(Transform t) {
		// A shot costs the current multiplier in points, floored at 0; the popup still shows the
		// full cost, e.g. -5 at multiplier 5 even when only 3 points were left.
		points -= multiplier[multiplierLevel];
		if (points < 0) {
			points = 0;
		}
		updateScore();
		
		showPoints(multiplier[multiplierLevel] * -1, t);
		
		// trigger sound
		gameSoundScript.playCannonShot();

	}
	
	
	// can be used for score increments
	private static int getCurrentIncrement() {
		// Always 1, so every qualifying kill adds exactly one step.
		return 1;
	}

	
	private static void updateMultiplier(int killId) {
		curInc = getCurrentIncrement();
		
		// Every kill adds one step; parachute kills also rise one level and double kills three,
		// each resetting the step, e.g. a double kill at level 0 jumps to level 3 with multiplier
		// 5.
		switch (killId) {
		case SOLDIER_KILL:
			multiplierStep += curInc;
			break;
		case PARACHUTE_KILL:
			multiplierStep += curInc;
			levelUp(1);
			break;
		case DOUBLE_KILL:
			multiplierStep += curInc;
			levelUp(3);
			break;
		case HELI_KILL:
			multiplierStep += curInc;
			break;
		case BOMBER_KILL:
			multiplierStep += curInc;
			break;
		case BOMB_KILL:
			multiplierStep += curInc;
			break;
		case NO_KILL:
			gameSoundScript.playMultiplierDown();
			break;
		}
		
		// Leveling needs the required steps: with 4 required, the 4th qualifying kill triggers
		// levelUp(1). Parachute and double kills may already have leveled up above, which reset
		// the step to 0, so this check then does nothing.
		if (multiplierStep >= multiplierStepsRequired[multiplierLevel]) {
			levelUp(1);
		}
		
		// Runs after any level change, so the recorded maximum includes a level reached by this
		// very kill.
		if (multiplier[multiplierLevel] > maxMultiplier) {
			maxMultiplier = multiplier[multiplierLevel];
		}
		
		// At the top level the step is held full, so progress displays as complete.
		if (multiplierLevel >= multiplier.Length - 1) {
			multiplierStep = multiplierStepsRequired[multiplier.Length - 1];
		}
		
	}
	
	private static void levelUp(int levels) {
		// At the top level nothing changes and no sound plays; otherwise the up sound gets the
		// level before the rise, and the result is clamped, e.g. level 24 plus 3 becomes 25.
		if (multiplierLevel < multiplier.Length - 1) {
			gameSoundScript.playMultiplierUp(multiplierLevel);
			multiplierLevel += levels;
			multiplierLevel = Mathf.Min(multiplierLevel, multiplier.Length - 1);
			multiplierStep = 0;
		}
	}
	
	
	
	public static void soldierKilled(Transform t) {
		consecutiveCruels = 0;
		consecutiveDoubleKills = 0;
		
		resetActivityTimeout();
		
		// The multiplier is updated before points are added, so the kill that completes a level
		// already scores at the new value: the fourth soldier kill at level 0 earns 2 × 5 = 10.
		updateMultiplier(SOLDIER_KILL);
		
		points += multiplier[multiplierLevel] * SOLDIER_KILL_PTS;
		updateScore();
		
		soldiersHit++; killsRun++; killsTotal++;
		
		showPoints(multiplier[multiplierLevel] * SOLDIER_KILL_PTS, t);
	}
	
	public static void parachuteHit(Transform t) {
		// Parachute hits extend the cruel streak; only soldierKilled breaks it.
		consecutiveCruels++;
		if (consecutiveCruels > maxConsecutiveCruels) {
			maxConsecutiveCruels = consecutiveCruels;
		}
		
		resetActivityTimeout();
		
		updateMultiplier(PARACHUTE_KILL);
		
		points += multiplier[multiplierLevel] * PARACHUTE_KILL_PTS;
		updateScore();
		
		parachutesHit++; killsRun++; killsTotal++;
		
		showPoints(multiplier[multiplierLevel] * PARACHUTE_KILL_PTS, t);
		
		showCruelty(t);
	}
	
	public static void soldierWithoutParachuteKilled(Transform t) {
		// Extends the double-kill streak; this event counts doubleHits but leaves killsRun and
		// killsTotal unchanged.
		consecutiveDoubleKills++;
		if (consecutiveDoubleKills > maxConsecutiveDoubleKills) {
			maxConsecutiveDoubleKills = consecutiveDoubleKills;
		}
		
		resetActivityTimeout();
		
		updateMultiplier(DOUBLE_KILL);
		
		points += multiplier[multiplierLevel] * DOUBLE_KILL_PTS;
		updateScore();
		
		doubleHits++;
		
		showPoints(multiplier[multiplierLevel] * DOUBLE_KILL_PTS, t);
		
		showDoubleKill(t);
	}
	
	
	/// <summary>
	/// Bomb, helicopter and bomber kills follow the same order as soldierKilled but leave both
	/// streak counters unchanged.
	/// </summary>
	public static void bombDestroyed (Transform t) {
		
		resetActivityTimeout();
		
		updateMultiplier(BOMB_KILL);
		
		points += multiplier[multiplierLevel] * BOMB_KILL_PTS;
		updateScore();
		
		bombsHit++; killsRun++; killsTotal++;
		
		showPoints(multiplier[multiplierLevel] * BOMB_KILL_PTS, t);
		
	}
	
	public static void heliDestroyed(Transform t) {
		
		resetActivityTimeout();
		
		updateMultiplier(HELI_KILL);
		
		points += multiplier[multiplierLevel] * HELI_KILL_PTS;
		updateScore();
		
		helisHit++; killsRun++; killsTotal++;
		
		showPoints(multiplier[multiplierLevel] * HELI_KILL_PTS, t);
		
	}
	
	public static void bomberDestroyed(Transform t) {
		
		resetActivityTimeout();
		
		updateMultiplier(BOMBER_KILL);
		
		points += multiplier[multiplierLevel] * BOMBER_KILL_PTS;
		updateScore();
		
		bombersHit++; killsRun++; killsTotal++;
		
		showPoints(multiplier[multiplierLevel] * BOMBER_KILL_PTS, t);
	}
	
	public static void missedShot(Transform t) {
		timeWithoutMissing = 0;
		
		// A miss drops six levels, floored at 0, e.g. level 8 (multiplier 23) falls to level 2
		// (multiplier 3), and clears the step; NO_KILL then only plays the down sound.
		multiplierLevel -= 6;
		if (multiplierLevel < 0) {
			multiplierLevel = 0;
		}
		
		multiplierStep = 0;
		
		updateMultiplier(NO_KILL);
	}
	
	public static void missedHeli(Transform t) {
	}
	
	public static void missedBomber(Transform t) {
	}
	
	/**
	 * Soldier Logic
	 * if one parachute-soldier has landed, start the attack
	 * */
	
	public static void soldierLanded (Transform t) {
		// add to soldierLeft or soldiersRight and count
		
		// check if all four soldiers have landed
		if (t.position.x < 0) {
			// Negative x counts as the left side; an x of exactly 0 falls to the right list.
			soldiersLeft.Add(t);
		} else {
			soldiersRight.Add(t);
		}
		
		processSoldierCount();
	}
	
	/**
	 * once a total of 4 soldiers have landed, the planes are
	 * stopped and the soldiers start to shoot at the cannon
	 * */
	private static void processSoldierCount() {
		// Runs on every landing from the fourth on; soldiers already attacking are skipped, so
		// later arrivals get positions without reassigning earlier ones.
		if (soldiersLeft.Count + soldiersRight.Count >= MAX_SOLDIERS_LANDED) {
			// 4 soldiers have now landed. Stop the normal siege!!!
			stopPlanes();
			
			// start the cannon attack
			int landingOrder = 0;
			// Landing order within a side, taken mod 4, picks one of four fixed target points, so
			// a fifth soldier on one side shares the first soldier's point.
			foreach (Transform t in soldiersLeft) {
				SoldierController s = t.GetComponent<SoldierController>();
				if (landingOrder % 4 == 0) {
					if (!s.isAttackingCannon()) {
						s.attackCannon(-12.50f, -15.00f);
						// The first soldier on the left becomes master when it starts attacking.
						s.setMaster();
					}
				} else if (landingOrder % 4 == 1) {
					if (!s.isAttackingCannon()) {
						s.attackCannon(-12.50f, 15.00f);
					}
				} else if (landingOrder % 4 == 2) {
					if (!s.isAttackingCannon()) {
						s.attackCannon(-17.50f, 5.00f);
					}
				} else if (landingOrder % 4 == 3) {
					if (!s.isAttackingCannon()) {
						s.attackCannon(-17.50f, -5.00f);
					}
				}
				landingOrder++;
			}
			
			landingOrder = 0;
			// Right-side targets mirror the left ones across x = 0.
			foreach (Transform t in soldiersRight) {
				SoldierController s = t.GetComponent<SoldierController>();
				if (landingOrder % 4 == 0) {
					if (!s.isAttackingCannon()) {
						s.attackCannon(12.50f, -15.00f);
						// The first right soldier becomes master only when no soldier has landed
						// on the left at that moment.
						if (soldiersLeft.Count == 0) {
							s.setMaster();
						}
					}
				} else if (landingOrder % 4 == 1) {
					if (!s.isAttackingCannon()) {
						s.attackCannon(12.50f, 15.00f);
					}
				} else if (landingOrder % 4 == 2) {
					if (!s.isAttackingCannon()) {
						s.attackCannon(17.50f, 5.00f);
					}
				} else if (landingOrder % 4 == 3) {
					if (!s.isAttackingCannon()) {
						s.attackCannon(17.50f, -5.00f);
					}
				}
				landingOrder++;
			}
		}
	}
	
	/**
	 * If a soldier hits the bomb, the game ends
	 * */
	public static void hitByBomb (Transform t) {
		// Planes stop before the overlay opens, and the overlay guards itself against repeated
		// calls.
		stopPlanes();
		explodeEverything();
		showScoreOverlay();
	}
	
	
	
	public static void stopPlanes() {
		// Looks up the God object on every call; it must carry a PlaneGenerator.
		GameObject go = GameObject.Find("God");
		PlaneGenerator pg = go.GetComponent<PlaneGenerator>();
		pg.stopPlanes();
	}
	
	public static void explodeEverything() {
	}
	
	public static float getScoreOverlayTime() {
		return scoreOverlayTime;
	}
	
	public static bool isShowingScore() {
		return scoreOverlayStarted;
	}
	
	public static void showScoreOverlay() {
		// The guard makes results, sounds, highscore saves, online submission and the play count
		// happen once per run, however often the game end is reported.
		if (!scoreOverlayStarted) {
			scoreOverlayTime = Time.time;
			scoreOverlayStarted = true;
			
			// show result layer
			GameObject go = GameObject.Find("ResultBg");
			ResultPresenter rp = go.GetComponent<ResultPresenter>();
			rp.hideAllOtherGUILayers();
			rp.showResults();
			
			
			// start game over sound
			GameObject god = GameObject.Find("God");
			GameSound gs = god.GetComponent <GameSound>();
			gs.playGameOver();
			gs.stopAmbient();
			
			// persist score progress in phone file system
			
			// update highscore max values if necessary
			if (points > getHighscorePoints()) {
				saveHighscorePoints(points);
			}
			if (doubleHits > getHighscoreDouble()) {
				saveHighscoreDouble(doubleHits);
			}
			if (survivedTime > getHighscoreDuration()) {
				saveHighscoreDuration(survivedTime);
			}
			
			// add values to open feint online score index
			saveScoresAndAchievementsInOF();
			
			
			incrementPlayCount();
			
		}
		scoreOverlayStarted = true;
	}
	
	public static void incrementPlayCount() {
		incrementPlayCountPlayerPrefs();
		incrementPlayCountFile();
	}
	
	public static void incrementPlayCountPlayerPrefs() {
		// Read, increment and write on PlayerPrefs, starting from 0 when the key is absent.
		int playCount = readPlayCountPlayerPrefs();
		playCount++;
		PlayerPrefs.SetInt("playCount", playCount);
	}
	
	public static int readPlayCountPlayerPrefs() {
		if(PlayerPrefs.HasKey("playCount")) {
			return PlayerPrefs.GetInt("playCount");
		} else {
			return 0;
		}
	}
	
	public static void incrementPlayCountFile() {
	}
	
	public static int readPlayCountFile() {
		return 0;
	}
	
	public static string getFileName() {
		// Returns Unity's persistent data directory, not a file inside it.
		return Application.persistentDataPath;
	}
	
	public static void saveHighscorePoints(float pts) {

		PlayerPrefs.SetFloat("hsPoints", pts);
	}
	
	public static void saveHighscoreDuration(float dur) {
		PlayerPrefs.SetFloat("hsDuration", dur);
	}
	
	public static void saveHighscoreDouble(float dHits) {
		PlayerPrefs.SetFloat("hsDouble", dHits);
	}
		
	public static float getHighscorePoints() {
		return PlayerPrefs.GetFloat("hsPoints");
	}
	
	public static float getHighscoreDuration() {
		return PlayerPrefs.GetFloat("hsDuration");
	}
	
	public static float getHighscoreDouble() {
		return PlayerPrefs.GetFloat("hsDouble");
	}
	
	
	/**
	 * Score and Achievement Handling
	 * brief: Scores are submitted using the OpenFeint Mechanism
	 * Achievements are either unlocked or not unlocked (100% or 0%)
	 */
	
	public static void saveScoresAndAchievementsInOF() {
		// Nothing is sent unless Config.openfeint is set; the OpenFeintAndroid instance bound to
		// God is initialised before any score or achievement is submitted.
		if (Config.openfeint) {
			
			OpenFeintAndroid script = OpenFeintAndroid.getInstance("God");
			script.init();
	
			// save scores
			saveScoresOF(script);
						
			
			// save achievements
			saveAchievementsOF(script);
		}
	}
	
	public static void saveScoresOF(OpenFeintAndroid script) {
		// save survival time
		script.submitScorePoints((int) points);
		script.submitScoreTime(survivedTime);
		script.submitScoreDoubles(doubleHits);
		
	}
	
	public static void saveAchievementsOF(OpenFeintAndroid script) {
		
		// Survivor
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._SURVIVOR) && survivedTime >= 5 * 60) {
			script.submitAchievement(OpenFeintAndroid._SURVIVOR);
		}
		
		// air traffic control
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._AIR_TRAFFIC) && helisHit <= 0 && bombersHit <= 0 && points >= 10 * 1000) {
			script.submitAchievement(OpenFeintAndroid._AIR_TRAFFIC);
		}
		
		// eagle eye
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._EAGLE_EYE) && maxTimeWithoutMissing >= 3 * 60) {
			script.submitAchievement(OpenFeintAndroid._EAGLE_EYE);
		}
		
		// parachute phobie
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._PARACHUTE_PHOBIA) && maxConsecutiveCruels >= 10) {
			script.submitAchievement(OpenFeintAndroid._PARACHUTE_PHOBIA);
		}
		
		// no mercy
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._NO_MERCY) && maxConsecutiveDoubleKills >= 5) {
			script.submitAchievement(OpenFeintAndroid._NO_MERCY);
		}
		
		// prime multiplier
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._PRIME_MULTIPLIER) && maxMultiplier >= multiplier[multiplier.Length - 1]) {
			script.submitAchievement(OpenFeintAndroid._PRIME_MULTIPLIER);
		}
		
		// 1k
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._SCORE_1000) && points >= 1000) {
			script.submitAchievement(OpenFeintAndroid._SCORE_1000);
		}
		
		// 5k
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._SCORE_5000) && points >= 5000) {
			script.submitAchievement(OpenFeintAndroid._SCORE_5000);
		}
		
		// 10k
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._SCORE_10000) && points >= 10000) {
			script.submitAchievement(OpenFeintAndroid._SCORE_10000);
		}
		
		// 25k
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._SCORE_25000) && points >= 25000) {
			script.submitAchievement(OpenFeintAndroid._SCORE_25000);
		}
		
		// 50k
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._SCORE_50000) && points >= 50000) {
			script.submitAchievement(OpenFeintAndroid._SCORE_50000);
		}
		
		// 100k
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._SCORE_100000) && points >= 100000) {
			script.submitAchievement(OpenFeintAndroid._SCORE_100000);
		}
		
		// 200k
		if (!OpenFeintAndroid.hasAchievement(OpenFeintAndroid._SCORE_200000) && points >= 200000) {
			script.submitAchievement(OpenFeintAndroid._SCORE_200000);
		}
		
		
	}
	
}
