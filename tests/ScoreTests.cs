/*
 * Checks the score scene: it shows the run's score and the level's best from PlayerPrefs, raises
 * the best under that level's key, and its Replay and Continue buttons load the level or the front
 * end after a delay.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : Game
{
	[Fact]
	public void ScoreScreenShowsTheRunAndReplaysOrContinues()
	{
		Level(2);
		// The 1.6 s wait passes the 1.5 s point by which the level has handed over to score01.
		Do("hit staticObstacle 16", "enter floor", "wait 1.6");
		Assert.Equal("450", Text("scoreGui"));
		Assert.Equal("450", Text("highScoreGui"));
		Assert.Equal(450, PlayerPrefs.GetInt("High Score - Skyrise"));
		// Replay keeps score01 at 0.9 s and has loaded skyrise01 by 1.0 s.
		Do("tap scoreReplay", "wait 0.9");
		Assert.Equal("score01", Scene);
		Do("wait 0.1");
		Assert.Equal("skyrise01", Scene);
		Do("hit rockObstacle 10", "enter floor", "wait 1.6");
		// A lower run of 50 is shown as the score while the best stays at 450.
		Assert.Equal("50", Text("scoreGui"));
		Assert.Equal("450", Text("highScoreGui"));
		Do("tap scoreContinue", "wait 0.5");
		Assert.Equal("frontend01", Scene);
	}

	[Fact]
	public void BestIsRaisedOnlyByAScoreAtLeastAsHighUnderTheLevelsOwnKeys()
	{
		// Last Level Played 2 selects the Cave keys, matching lastLevel 2 for the third level
		// button. Cave's best rises from 50 to 100, and Skyrise's 10 is untouched.
		PlayerPrefs.SetInt("Last Level Played", 2);
		PlayerPrefs.SetInt("Current Score - Cave", 100);
		PlayerPrefs.SetInt("High Score - Cave", 50);
		PlayerPrefs.SetInt("High Score - Skyrise", 10);
		Host.Start();
		// Loads score01 directly without playing a level. The 0.04 s wait lets the scene run its
		// start.
		Application.LoadLevel("score01");
		Do("wait 0.04");
		Assert.Equal(100, PlayerPrefs.GetInt("High Score - Cave"));
		Assert.Equal(10, PlayerPrefs.GetInt("High Score - Skyrise"));
		PlayerPrefs.SetInt("Current Score - Cave", 70);
		Application.LoadLevel("score01");
		Do("wait 0.04");
		Assert.Equal("70", Text("scoreGui"));
		Assert.Equal("100", Text("highScoreGui"));
	}
}
