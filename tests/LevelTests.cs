/*
 * Starts a level through Level(n), which runs the front end and taps into level n. The tests then
 * check steering, camera, scoring, obstacles, the pause menu and the hand-off to the score scene.
 * They read positions, velocities, statics, printed lines and PlayerPrefs. Time moves forward
 * through wait commands, so each test steps the game by the seconds it names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	[Fact]
	public void LevelStartSetsEverythingUp()
	{
		// Seeded with 99 so the check below shows that starting a level zeroes the score.
		gui_gamemenu01.scoreTextValue = 99;
		Level(2);
		Assert.True(Printed("animation fadeInBlack: play fade_in_black"));
		Assert.True(Printed("audio playerCamera: play levelMusic"));
		Assert.True(gui_gamemenu01.gameMenuState);
		Assert.Equal(0, gui_gamemenu01.scoreTextValue);
		Assert.Null(Find("gameMenuSetupPlane"));
		// The game menu sits left of x 1000 and the score text right of it, both above y 0.
		Assert.True(At("gameMenu").x < 1000 && At("gameMenu").y > 0);
		Assert.True(At("scoreText").x > 1000 && At("scoreText").y > 0);
		// Exactly one section is spawned, turned about the vertical axis by 0, 90, 180 or 270
		// degrees.
		GameObject section = Assert.Single(Engine.objects, o => o.name.StartsWith("section"));
		Assert.Contains(new[] { 0, 90, 180, 270 }, angle => Quaternion.Euler(0, angle, 0).Equals(section.transform.rotation));
		Do("wait 1");
		Assert.Null(Find("fadeInBlack"));
	}

	[Fact]
	public void TouchPushesTowardsTheFingerWithinTheEdges()
	{
		Level(1);
		// After this touch the player is expected within the x edge, between 9.5 and 10, with z
		// still 0.
		Do("touch 700 240 5");
		Assert.InRange(At("player").x, 9.5f, 10);
		Assert.Equal(0, At("player").z);
		// Out past -10: held at -10, then pushed back by 150 for one step of 0.02 s.
		Find("player").transform.position = new Vector3(0, 50, -12);
		Find("player").rigidbody.velocity = Vector3.zero;
		Do("wait 0.02");
		// The expected value works out as -10 + 150 × 0.02 = -7, checked to three decimals.
		Assert.Equal(-7, At("player").z, 3);
	}

	[Fact]
	public void TiltPushesAgainstTheCalibratedHoldPastTheDeadZone()
	{
		PlayerPrefs.SetInt("Control Scheme", 1);
		// The acceleration read at level start is the hold that tilt is calibrated against. The
		// first tilt differs only by 0.1 in x and is expected to leave velocity at zero. The
		// second tilt moves further and gives a positive x velocity.
		Input.acceleration = new Vector3(0, 0.6f, -0.8f);
		Level(1);
		Do("tilt 0.1 0.6 -0.8", "wait 0.1");
		Assert.Equal(Vector3.zero, Find("player").rigidbody.velocity);
		Do("tilt 0 0.2 -0.98", "wait 0.02");
		Assert.True(Find("player").rigidbody.velocity.x > 0);
	}

	[Fact]
	public void PauseStopsSteeringAndCameraAndResumeRecalibratesTilt()
	{
		PlayerPrefs.SetInt("Control Scheme", 1);
		Level(1);
		Do("key Menu");
		// While paused, neither moving the player nor holding a tilt moves the camera or adds
		// velocity.
		Assert.Equal(0, Time.timeScale);
		Vector3 camera = At("playerCamera");
		Find("player").transform.position = new Vector3(5, 30, 5);
		Do("tilt 0.7 0 -0.7", "wait 0.2");
		Assert.Equal(camera, At("playerCamera"));
		Assert.Equal(Vector3.zero, Find("player").rigidbody.velocity);
		Do("key Menu", "wait 0.2");
		Assert.Equal(1, Time.timeScale);
		// After resume, velocity stays zero even though the tilt held during the pause is still
		// applied. The test name calls this recalibration.
		Assert.Equal(Vector3.zero, Find("player").rigidbody.velocity);
	}

	[Fact]
	public void CameraSnapsAcrossAndDampsHeight()
	{
		Level(1);
		float height = At("playerCamera").y;
		Find("player").transform.position = new Vector3(3, 0, -2);
		Do("wait 0.02");
		Assert.Equal(3, At("playerCamera").x);
		Assert.Equal(-2, At("playerCamera").z);
		// In one 0.02 s step the camera copies the player's x and z but closes only 8% of the
		// height gap to 2. From height h it reaches h + (2 - h) × 0.08.
		Assert.Equal(height + (2 - height) * 0.08f, At("playerCamera").y, 3);
		// The camera's forward axis, rotated, points straight down.
		Assert.Equal(-1, (Find("playerCamera").transform.rotation * new Vector3(0, 0, 1)).y, 3);
	}

	[Fact]
	public void HitScoresShowsShakesAndSounds()
	{
		Level(1);
		// A glass hit at 13 is worth 300 and shows in scoreText and in the spawned
		// pointsText(Clone). A repeat glass hit at 16 leaves the total at 300.
		Do("hit glassObstacle 13");
		Assert.Equal(300, gui_gamemenu01.scoreTextValue);
		Assert.Equal("300", Text("scoreText"));
		Assert.Equal("300", Text("pointsText(Clone)"));
		Assert.True(Printed("animation cameraShake: play camera_shake"));
		Assert.True(Printed("audio playerCamera: one-shot glassImpact01"));
		Do("hit glassObstacle 16");
		Assert.Equal(300, gui_gamemenu01.scoreTextValue);
	}

	[Fact]
	public void SpeedBandsAndMaterials()
	{
		Level(1);
		// Running totals: static at 7.5 and 16 add 0, rock at 10 adds 50, metal at 13 adds 300,
		// dynamic at 16 adds 900, wires at 10 adds 100, and wood at 12.5 adds 0.
		Scores("hit staticObstacle 7.5", 0);
		Scores("hit staticObstacle 16", 0);
		Scores("hit rockObstacle 10", 50);
		Assert.True(Printed("audio playerCamera: one-shot rockImpact01"));
		Scores("hit metalObstacle 13", 350);
		Scores("hit dynamicObstacle 16", 1250);
		Assert.True(Printed("audio playerCamera: one-shot heavyImpact01"));
		Scores("hit wiresObstacle 10", 1350);
		Assert.True(Printed("audio playerCamera: one-shot wiresImpact01"));
		Scores("hit woodObstacle 12.5", 1350);
	}

	static void Scores(string hit, int total)
	{
		Do(hit);
		Assert.Equal(total, gui_gamemenu01.scoreTextValue);
	}

	[Fact]
	public void PlayerBreaksObstacleOtherHitsDoNot()
	{
		Level(1);
		GameObject wood = Find("woodObstacle");
		// A collision from another obstacle, not the player, is expected to leave the wood
		// kinematic.
		Engine.Send(wood, "OnCollisionEnter", new Collision { gameObject = Find("rockObstacle") });
		Assert.True(wood.rigidbody.isKinematic);
		Do("hit woodObstacle 10");
		Assert.False(wood.rigidbody.isKinematic);
		Assert.True(Printed("animation woodObstacle: play wood_break"));
		// The wood object still exists 0.7 s after the break and is gone by 0.8 s.
		Do("wait 0.7");
		Assert.NotNull(Find("woodObstacle"));
		Do("wait 0.1");
		Assert.Null(Find("woodObstacle"));
	}

	[Fact]
	public void GameMenuPausesResetsAndExits()
	{
		Level(2);
		Do("tap pause");
		Assert.Equal(0, Time.timeScale);
		Do("tap pause");
		Assert.Equal(1, Time.timeScale);
		// Reset keeps skyrise01 loaded, clears the 50 scored from the rock, and rockObstacle is
		// present afterwards.
		Do("hit rockObstacle 10", "tap reset");
		Assert.Equal("skyrise01", Scene);
		Assert.Equal(0, gui_gamemenu01.scoreTextValue);
		Assert.NotNull(Find("rockObstacle"));
		Do("tap exit");
		Assert.Equal("frontend01", Scene);
		Do("tap mainPlay", "tap playLevel02", "key Escape");
		Assert.Equal("frontend01", Scene);
	}

	[Fact]
	public void FloorEndsTheLevelAndOpensTheScoreScreen()
	{
		Level(3);
		// The run's score is saved under the Cave key for level 3. A hit after the floor leaves
		// the shown score at 450.
		Do("hit staticObstacle 16", "enter floor");
		Assert.Equal(450, PlayerPrefs.GetInt("Current Score - Cave"));
		Assert.True(Printed("audio playerCamera: one-shot endLevelImpact"));
		Assert.True(Printed("animation fadeOutWhite: play fade_out_white"));
		Do("hit dynamicObstacle 16");
		Assert.Equal("450", Text("scoreText"));
		// The scene is still cave01 at 1.4 s and has become score01 by 1.5 s.
		Do("wait 1.4");
		Assert.Equal("cave01", Scene);
		Do("wait 0.1");
		Assert.Equal("score01", Scene);
	}
}
