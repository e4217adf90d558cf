/*
 * Checks firing through Game.step: where a missile starts and how it is pushed along the barrel,
 * the ammo it costs and how ammo comes back, overheating with its warning text and overlay tint,
 * alternate mode, and the fire button's touch area.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class FiringTests : GameTest
{
	[Fact]
	public void startingAGameResetsTheRunAndFindsTheScene()
	{
		// Set beforehand, so that the 0 after start shows the run was reset.
		Score.soldiersHit = 3;
		start();
		Assert.Equal(0, Score.soldiersHit);
		Assert.True(Score.pointsAdded && Score.doubleKill && Score.cruelBonus);
		Assert.Same(game.cannon, game.aimTouch.cannon);
		Assert.Same(game.overheatText, game.fireTouch.cannonOverheatText);
		Assert.NotNull(game.overheatText.GetComponent<CannonOverHeatController>().cannonMaterial6);
		MissileController thrownAway = Assert.Single(Object.FindObjectsOfType(typeof(MissileController)).Cast<MissileController>());
		Assert.True(thrownAway.isFake);
	}
	
	[Fact]
	public void jumpFiresAMissileAlongTheBarrel()
	{
		start();
		// Scores a kill first, so that the shot's "-1" shows in the score.
		Score.soldierKilled(at(0));
		game.step("mouse 300 400 down Jump");
		MissileController missile = Assert.Single(missiles());
		float a = AimTouch.ANGLE * Mathf.Deg2Rad;
		Vector3 tip = GameObject.Find("canhao/canhaoPontaJ1").transform.position;
		// The missile starts 14 units past the barrel's tip along the aim. At the mouse's 33.5
		// degrees that is about 7.7 left and 11.7 up, and the force of 400000 points the same way.
		Assert.Equal(tip.x - 14 * Mathf.Sin(a), missile.transform.position.x, 3);
		Assert.Equal(tip.y + 14 * Mathf.Cos(a), missile.transform.position.y, 3);
		Assert.Equal(-400000 * Mathf.Sin(a), missile.rigidbody.force.x, 0);
		Assert.Equal(400000 * Mathf.Cos(a), missile.rigidbody.force.y, 0);
		// One shot leaves 9 of the 10 rounds.
		Assert.Equal(9, game.fireTouch.ammoCount);
		Assert.True(GameObject.Find("FireAreaPressed").guiTexture.enabled);
		Assert.Equal("fire", game.cannon.transform.animation.playing);
		Assert.Equal(1.66f, game.cannon.transform.animation["fire"].speed);
		Assert.Equal(4, Score.getCurrentScore());
		Assert.Contains("-1", texts());
		Assert.Contains("sound: cannonShot", output.ToString());
	}
	
	[Fact]
	public void theFireButtonTakesTouchesInItsColumnBelowHalfTheHeight()
	{
		start(true);
		game.step("touch Began 845 400");
		Assert.Empty(missiles());
		game.step("touch Began 845 96");
		Assert.Single(missiles());
		GUITexture pressed = GameObject.Find("FireAreaPressed").guiTexture;
		Assert.True(pressed.enabled);
		game.step("touch Moved 300 600 touch Moved 845 96");
		Assert.True(pressed.enabled);
		game.step("touch Ended 845 96");
		Assert.False(pressed.enabled);
	}
	
	[Fact]
	public void shotsUnder33MillisecondsApartAreDroppedWithoutSpendingAmmo()
	{
		start();
		// Jump and a fire-button touch in the same frame are two attempts 0 ms apart. The second
		// one fires nothing and costs no round.
		game.step("down Jump touch Began 845 96");
		Assert.Single(missiles());
		Assert.Equal(9, game.fireTouch.ammoCount);
	}
	
	[Fact]
	public void alternateModeKeepsFiringWhileJumpIsHeldWithoutAmmo()
	{
		Config.IS_ALTERNATE_MODE = true;
		start();
		game.fireTouch.ammoCount = 0;
		// 14 frames of 0.04 s are 0.56 s of holding Jump.
		for (int i = 0; i < 14; i++)
			game.step("hold Jump");
		Assert.Equal(2, missiles().Length);
	}
	
	[Fact]
	public void anEmptyCannonOverheatsAndGetsOneRoundBackPerInterval()
	{
		start();
		game.fireTouch.ammoCount = 0;
		game.step("down Jump");
		Assert.Empty(missiles());
		Assert.Contains("sound: overheat", output.ToString());
		// 13 frames are 0.52 s, which passes the 0.5 s interval once, so one round comes back.
		for (int i = 0; i < 13; i++)
			game.step("");
		Assert.Equal(1, game.fireTouch.ammoCount);
		float alpha = game.overheatText.material.color.a;
		Color overlay = GameObject.Find("canhaoOverlay/canhaoPontaJ1/canhaoPontaJ2/canhaoBase 1/canhaoMeio/canhaoPonta").renderer.material.color;
		Assert.InRange(alpha, 0.5f, 1);
		// The barrel's tip overlay is tinted red, at three quarters of the warning text's alpha.
		Assert.Equal(new Color(1, 0, 0, alpha * 0.75f), overlay);
	}
	
	[Fact]
	public void theAmmoStopsAtTen()
	{
		start();
		// 1.2 s of frames starting from a full cannon leave the count at 10.
		for (int i = 0; i < 30; i++)
			game.step("");
		Assert.Equal(10, game.fireTouch.ammoCount);
	}
	
	[Fact]
	public void theWarningShowsOnlyUnderSixRounds()
	{
		// A 1000 s interval keeps rounds from coming back while the count is checked at 6 and at
		// 3.
		DifficultyController.ammoIncreaseItvl = 1000;
		start();
		game.fireTouch.ammoCount = 6;
		for (int i = 0; i < 30; i++)
			game.step("");
		Assert.Equal(0, game.overheatText.material.color.a);
		game.fireTouch.ammoCount = 3;
		for (int i = 0; i < 30; i++)
			game.step("");
		Assert.Equal(0.5f, game.overheatText.material.color.a, 2);
	}
}
