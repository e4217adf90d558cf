/*
 * Tests drive the static Score calls directly against a fresh scene from GameTest and check the
 * multiplier, the score, the floating texts, the sounds read from captured output, the stored
 * PlayerPrefs and how landed soldiers are placed. Each test calls start() first, so the scene's
 * Start calls run before any Score call.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ScoreTests : GameTest
{
	[Fact]
	public void killsScoreTimesThePrimeMultiplier()
	{
		start();
		Transform t = at(0);
		for (int i = 0; i < 3; i++)
			Score.soldierKilled(t);
		// Three kills at multiplier 1 leave the bar three quarters full, and the fourth raises the
		// multiplier to 2.
		Assert.Equal(0.75f, Score.getMultiplierProgressFraction());
		Score.soldierKilled(t);
		Assert.Equal(2, Score.getMultiplier());
		Score.parachuteHit(t);
		Assert.Equal(3, Score.getMultiplier());
		Score.soldierWithoutParachuteKilled(t);
		Assert.Equal(11, Score.getMultiplier());
		Score.heliDestroyed(t);
		Score.bomberDestroyed(t);
		Score.bombDestroyed(t);
		// The parts are three kills at 1 (15), one kill at 2 (10), a parachute hit at 3 (60), a
		// kill without parachute at 11 (550), and heli, bomber and bomb at 11 (22 + 22 + 110),
		// which makes 789.
		Assert.Equal(3 * 5 + 2 * 5 + 3 * 20 + 11 * 50 + 11 * (2 + 2 + 10), Score.getCurrentScore());
		Assert.Equal(0.75f, Score.getMultiplierProgressFraction());
		Score.missedShot(t);
		Assert.Equal(1, Score.getMultiplier());
		Assert.Equal(0, Score.getMultiplierProgressFraction());
		// Only texts that start with "+" or contain a letter are kept, and the first of those is
		// dropped. The rest must match the awards in the order above, with the named bonuses
		// between them.
		Assert.Equal(new[] { "+5", "+5", "+5", "+10", "+60", "CRUEL", "+550", "DOUBLE KILL", "+22", "+22", "+110" }, texts().Where(s => s.StartsWith("+") || s.Any(char.IsLetter)).Skip(1));
		Assert.Contains("sound: multiplierDown", output.ToString());
	}
	
	[Fact]
	public void theMultiplierStopsAtTheTopWithAFullBarAndAMissDropsSixLevels()
	{
		start();
		for (int i = 0; i < 9; i++)
			Score.soldierWithoutParachuteKilled(at(0));
		Score.soldierKilled(at(0));
		// Ten kills in this order reach 97 with a full bar, and further progress does not raise
		// it.
		Assert.Equal(97, Score.getMultiplier());
		Assert.Equal(1, Score.getMultiplierProgressFraction());
		Score.missedShot(at(0));
		Assert.Equal(67, Score.getMultiplier());
	}
	
	[Fact]
	public void fourLandedSoldiersStopThePlanesAndAttackWithOneMaster()
	{
		start();
		SoldierController[] soldiers = { soldier(-5), soldier(3), soldier(-8), soldier(6) };
		for (int i = 0; i < 3; i++)
			Score.soldierLanded(soldiers[i].transform);
		Assert.False(game.god.GetComponent<PlaneGenerator>().planesStopped);
		Assert.DoesNotContain(soldiers, s => s.isAttackingCannon());
		Score.soldierLanded(soldiers[3].transform);
		Assert.True(game.god.GetComponent<PlaneGenerator>().planesStopped);
		// With soldiers at -5, 3, -8 and 6, each one takes the attack spot in the order it landed,
		// and only the first is master.
		Assert.Equal(new[] { (-12.5f, -15f), (12.5f, -15f), (-12.5f, 15f), (12.5f, 15f) }, soldiers.Select(s => (s.attackX, s.attackZ)));
		Assert.Equal(new[] { true, false, false, false }, soldiers.Select(s => s.master));
	}
	
	[Fact]
	public void withNoneOnTheLeftTheFirstOnTheRightIsMasterAndTheFifthTakesTheFirstSpot()
	{
		start();
		SoldierController[] soldiers = Enumerable.Range(1, 5).Select(x => soldier(x)).ToArray();
		foreach (SoldierController s in soldiers)
			Score.soldierLanded(s.transform);
		// All five landed at x > 0, so the fifth reuses the spot of the first.
		Assert.Equal(new[] { (12.5f, -15f), (12.5f, 15f), (17.5f, 5f), (17.5f, -5f), (12.5f, -15f) }, soldiers.Select(s => (s.attackX, s.attackZ)));
		Assert.Equal(new[] { true, false, false, false }, soldiers.Take(4).Select(s => s.master));
	}
	
	[Fact]
	public void aBombEndsTheGameOnce()
	{
		start();
		Score.soldierKilled(at(0));
		// 301 seconds shows in the results text and earns the survivor achievement.
		Score.survivedTime = 301;
		Score.hitByBomb(at(0));
		Score.hitByBomb(at(0));
		Assert.True(game.god.GetComponent<PlaneGenerator>().planesStopped);
		GameObject results = GameObject.Find("ResultBg");
		Assert.True(results.guiTexture.enabled && results.GetComponent<GUIText>().enabled);
		Assert.StartsWith("Points: 5\nTime: 301 s\nSoldiers: 1", results.GetComponent<GUIText>().text);
		Assert.All(Object.FindObjectsOfType(typeof(GUIElement)).Cast<GUIElement>().Where(e => e.gameObject != results), e => Assert.False(e.enabled));
		// The second bomb must not end the game again, so the game-over sound plays once.
		Assert.Single(output.ToString().Split('\n'), l => l == "sound: gameOver");
		Assert.Single(output.ToString().Split('\n'), l => l == "sound: ambient stops");
		Assert.Equal(5, PlayerPrefs.GetFloat("hsPoints"));
		Assert.Equal(301, PlayerPrefs.GetFloat("hsDuration"));
		Assert.Equal(1, PlayerPrefs.GetInt("playCount"));
		Assert.Equal(new[] { "points 5", "time 301", "doubles 0", "achievement survivor" }, game.god.GetComponent<OpenFeintAndroid>().submitted);
		float angle = AimTouch.ANGLE;
		// Input after the game is over neither turns the cannon nor fires.
		game.step("mouse 0 128 down Jump");
		Assert.Equal(angle, AimTouch.ANGLE);
		Assert.Empty(missiles());
	}
	
	[Fact]
	public void aLowerRunKeepsTheHighscoresAndCountsThePlayAndOpenFeintCanBeOff()
	{
		start();
		Score.soldierKilled(at(0));
		Score.hitByBomb(at(0));
		Config.openfeint = false;
		// The second run shares this test's PlayerPrefs folder, and scoring nothing it keeps the
		// high score of 5.
		start();
		Score.hitByBomb(at(0));
		Assert.Equal(5, PlayerPrefs.GetFloat("hsPoints"));
		Assert.Equal(2, PlayerPrefs.GetInt("playCount"));
		Assert.Null(game.god.GetComponent<OpenFeintAndroid>());
	}
	
	static SoldierController soldier(float x)
	{
		return at(x).gameObject.AddComponent<SoldierController>();
	}
}
