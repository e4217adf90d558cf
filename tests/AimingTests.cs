/*
 * Plays whole frames through Game.step and checks where aiming leaves AimTouch.ANGLE, the cannon's
 * rotation and the forces of fired missiles: with the mouse on a desktop, and with the stick, the
 * Horizontal axis and screen taps on a phone.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The cannon's centre, 5 units above it, is at (480, 128) on the 960 x 640 screen; the stick is
// centred at (115, 96), and its angle zone runs from x = 85 (66 degrees) to 145.
public class AimingTests : GameTest
{
	[Fact]
	public void theMouseAimsTheCannonOnADesktop()
	{
		start();
		game.step("mouse 300 400");
		// From the centre the mouse lies 180 left and 272 up, so the angle is atan2(180, 272),
		// about 33.5 degrees, and the cannon's z reads that less 90.
		float angle = Mathf.Atan2(180, 272) * 57.29578f;
		Assert.Equal(angle, AimTouch.ANGLE, 3);
		Assert.Equal(angle - 90, game.cannon.transform.eulerAngles.z, 3);
		Assert.Equal(angle - 90, game.overlay.transform.eulerAngles.z, 3);
		// Level with the centre and to its left, the angle would be 90, which is past the clamp,
		// so it stops at 66.
		game.step("mouse 0 128");
		Assert.Equal(66, AimTouch.ANGLE);
		Assert.DoesNotContain(Object.FindObjectsOfType(typeof(GUITexture)).Cast<GUITexture>(), t => t.enabled);
	}
	
	[Fact]
	public void theStickAndTheArrowKeysAimOnAPhone()
	{
		start(true);
		GUITexture pressed = GameObject.Find("JoyAreaPressed").guiTexture, knob = GameObject.Find("JoyStick").guiTexture;
		game.step("touch Began 85 96");
		Assert.True(pressed.enabled);
		game.step("touch Moved 85 96");
		Assert.Equal(26.4f, AimTouch.ANGLE, 3);
		// The knob is 60 pixels wide, so at rest its inset is -30; at x = 85, 30 left of the
		// stick's centre, it becomes -60.
		Assert.Equal(-60, knob.pixelInset.x);
		game.step("touch Moved 500 300 touch Moved 85 96");
		Assert.True(pressed.enabled);
		game.step("touch Ended 85 96");
		Assert.False(pressed.enabled);
		Assert.Equal(-30, knob.pixelInset.x);
		float before = AimTouch.ANGLE;
		game.step("axis Horizontal 1");
		// 0.2 × 792 × 0.04 is 6.336 degrees in this single frame.
		Assert.Equal(before - 0.2f * 792 * Game.STEP, AimTouch.ANGLE, 3);
	}
	
	[Fact]
	public void theIncrementalStickStepsByItsSideUpToTheClamp()
	{
		AimTouch.INCREMENTAL_CONTROL = true;
		start(true);
		game.step("touch Began 85 96");
		game.step("touch Moved 85 96");
		// Each frame left of the centre adds 792 × 0.04 = 31.68; a third step would reach 95, so
		// the angle is clamped at 66, and x = 160 steps back down.
		Assert.Equal(792 * Game.STEP, AimTouch.ANGLE, 3);
		game.step("touch Moved 85 96");
		game.step("touch Moved 85 96");
		Assert.Equal(66, AimTouch.ANGLE);
		game.step("touch Moved 160 96");
		Assert.Equal(66 - 792 * Game.STEP, AimTouch.ANGLE, 3);
	}
	
	[Fact]
	public void tapsAimAndFireInTheOrderMade()
	{
		start(true);
		game.step("touch Began 300 600");
		game.step("touch Ended 300 600");
		game.step("touch Began 700 600");
		game.step("touch Ended 700 600");
		for (int i = 0; i < 20; i++)
			game.step("");
		MissileController[] fired = missiles();
		Assert.Equal(2, fired.Length);
		// The taps lie 180 left and 220 right of the centre, each 472 above it.
		Assert.Equal(Mathf.Atan2(180, 472) * 57.29578f, angleOf(fired[0]), 2);
		Assert.Equal(-Mathf.Atan2(220, 472) * 57.29578f, angleOf(fired[1]), 2);
	}
	
	[Fact]
	public void onlyTapsInTheTopQuarterOfTheMiddleHalfAim()
	{
		start(true);
		// These taps miss the aiming region: one lies left of x = 240, one below y = 480, one is
		// on the stick. Only the last, on the fire button, gives the single missile.
		foreach (string tap in new[] { "100 600", "300 400", "85 96", "845 96" })
		{
			game.step("touch Began " + tap);
			game.step("touch Ended " + tap);
		}
		for (int i = 0; i < 20; i++)
			game.step("");
		Assert.False(AimTouch.pendingShot);
		Assert.Single(missiles());
	}
	
	/// <summary>
	/// The force points along (-sin a, cos a), so atan2(-x, y) gives back a.
	/// </summary>
	static float angleOf(MissileController missile)
	{
		Vector3 force = missile.rigidbody.force;
		return Mathf.Atan2(-force.x, force.y) * 57.29578f;
	}
}
