/*
 * Drives the game scene through the helpers of Play. Each test saves a level, opens it with
 * PlayLevel and thins the board with Keep so that only chosen bugs stay, at known positions. It
 * then taps, clicks and waits with Do, and checks what GameObject.Find still finds, the UI texts
 * and the saved PlayerPrefs. xUnit builds a new instance for each test, and Play points each one
 * at a new prefs file and output writer, so every saved value and printed line comes from that
 * test alone.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 1's levels: the intro, the chain, the ends of a level, pause (jobs 8 to 13).</summary>
public class GameTests : Play
{
	/// <summary>
	/// A bug kept here is 40 units from the screen's centre, close enough that the tap at 480 320
	/// used below reaches it: with it alone the chain counts 1, with no bug at all it counts
	/// nothing.
	/// </summary>
	static readonly Vector3 nearTap = new Vector3(40, 0, 0);

	[Fact]
	public void LevelIntroShowsTheLevelAndBackReturnsToTheMenu()
	{
		Scenes.Game();
		Do("click Btn-NewGame", "wait 1");
		Assert.Equal("Numbers/1", Get<Image>("Level_Num").sprite.name);
		// Level 1 needs one digit, so the second digit image stays hidden.
		Assert.False(Shown("Level_Num1"));
		Assert.Equal("3", Get<Text>("Text_Objective").text);
		Do("click Btn-Back", "wait 0.5");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("GamePlay"));
	}

	[Fact]
	public void PlayStartsTheBugsMovingAndTurningAtTheEdges()
	{
		PlayLevel(1);
		GameObject[] bugs = Children("Board");
		Assert.Equal(12, bugs.Count(b => b.activeSelf));
		Assert.False(Shown("Level"));
		Vector3 before = bugs[1].transform.position;
		// Put past the edge so that, one second later, it must have turned back to below x 400;
		// bugs[1] only has to have moved.
		bugs[0].transform.position = new Vector3(470, 0, 0);
		Do("wait 1");
		Assert.NotEqual(before.ToString(), bugs[1].transform.position.ToString());
		Assert.True(bugs[0].transform.position.x < 400);
	}

	[Fact]
	public void TapChainsTheExplosionsAndCompletesTheLevel()
	{
		PlayLevel(1);
		// The tap reaches the first bug, the second is 60 units from it and the third about 45
		// from the second, so the count can reach 3 only by passing from bug to bug.
		Keep(nearTap, new Vector3(100, 0, 0), new Vector3(120, -40, 0));
		Do("tap 480 320", "wait 0.1");
		Assert.Equal("3/3", Get<Text>("Goal-Text").text);
		Assert.All(Children("Board").Where(b => b.activeSelf), b => Assert.Equal("Bug-Big", b.tag));
		Do("wait 3");
		Assert.True(Shown("Level-Completed"));
		// Completing level 1 saves level 2 and a score equal to the chain of 3.
		Assert.Equal(2, PlayerPrefs.GetInt("current_level"));
		Assert.Equal(3, PlayerPrefs.GetInt("score"));

		Do("click Btn-NextLevel", "wait 1.5");
		Assert.False(Shown("Level-Completed"));
		Assert.Equal("Numbers/2", Get<Image>("Level_Num").sprite.name);
		Assert.Equal("5", Get<Text>("Text_Objective").text);
		// Rebuilding the scene and choosing Continue shows that level 2 was saved, not just shown.
		Scenes.Game();
		Do("click Btn-Continue", "wait 1");
		Assert.Equal("Numbers/2", Get<Image>("Level_Num").sprite.name);
	}

	[Fact]
	public void TheLastLevelStaysSavedWhenCompleted()
	{
		PlayLevel(75);
		// Fifteen bugs on one spot all go off from one tap; completing the last level leaves
		// current_level at 75, not 76.
		Keep(Enumerable.Repeat(nearTap, 15).ToArray());
		Do("tap 480 320", "wait 3");
		Assert.True(Shown("Level-Completed"));
		Assert.Equal(75, PlayerPrefs.GetInt("current_level"));
	}

	[Theory]
	[InlineData("click Btn-Replay-Failed", "Level")]
	[InlineData("click Btn-Menu_Failed", "MainMenu")]
	[InlineData("escape", "MainMenu")]
	public void TapThatTouchesNothingFailsTheLevel(string command, string opens)
	{
		PlayerPrefs.SetInt("score", 1234);
		PlayLevel(1);
		Keep();
		Do("tap 480 320", "wait 3.5");
		Assert.True(Shown("Level-Failed"));
		// With no bug caught, the screen shows the saved 1234 with a thousands separator.
		Assert.Equal("1,234", Get<Text>("Text_LevelFailed").text);
		Do(command, "wait 1");
		Assert.False(Shown("Level-Failed"));
		Assert.True(Shown(opens));
	}

	[Fact]
	public void ChainShortOfTheTargetFailsTheLevel()
	{
		PlayLevel(1);
		Keep(nearTap);
		Do("tap 480 320", "wait 3");
		Assert.Equal("1/3", Get<Text>("Goal-Text").text);
		Assert.True(Shown("Level-Failed"));
		Assert.False(Shown("Level-Completed"));
		Assert.Equal("1", Get<Text>("Text_LevelFailed").text);
		Assert.Equal(1, PlayerPrefs.GetInt("current_level"));
	}

	[Fact]
	public void TapOnThePauseButtonStartsNoExplosion()
	{
		PlayLevel(1);
		Keep();
		// With every bug removed, any Bug-Big child could only be a new explosion, so this tap on
		// the pause button must start none.
		Do("tap 435 286", "wait 0.1");
		Assert.DoesNotContain(Children("Board"), b => b.tag == "Bug-Big");
	}

	[Theory]
	[InlineData("click Btn-Pause")]
	[InlineData("escape")]
	[InlineData("background")]
	public void PauseSlowsTheClockAndResumeAnswersAfterTheTouchLock(string pause)
	{
		PlayLevel(1);
		Keep();
		Do("tap 480 320", pause);
		// The tap adds its explosion as the board's last child; its sound must stop while paused
		// and play again on resume.
		AudioSource explosion = Children("Board").Last().GetComponent<AudioSource>();
		Assert.True(Shown("Pause"));
		Assert.Equal(0.001f, Time.timeScale);
		Assert.True(Get<AudioSource>("Canvas").mute);
		Assert.False(explosion.isPlaying);
		// Waiting 0.4 seconds lets the touch lock pass, so the Resume click is not ignored.
		Do("wait 0.4", "click Btn-Resume", "wait 0.5");
		Assert.False(Shown("Pause"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get<AudioSource>("Canvas").mute);
		Assert.True(explosion.isPlaying);
	}

	[Theory]
	[InlineData("Btn-Replay", "Level", new[] { "click Btn-Play" })]
	[InlineData("Btn-Quit", "MainMenu", new[] { "click Btn-NewGame", "wait 1", "click Btn-Play" })]
	public void PauseScreenReplaysOrQuitsAndTheCutChainLeavesNoCount(string button, string opens, string[] playAgain)
	{
		PlayLevel(1);
		Keep(nearTap);
		Do("tap 480 320", "wait 0.1", "click Btn-Pause", "wait 0.5", "click " + button, "wait 1");
		Assert.False(Shown("Pause"));
		Assert.True(Shown(opens));
		Assert.Equal(1, Time.timeScale);
		Do(playAgain);
		Do("wait 1");
		// With the board emptied, the new tap must fail, so nothing the cut chain counted was
		// carried over.
		Keep();
		Do("tap 480 320", "wait 3.5");
		Assert.True(Shown("Level-Failed"));
	}

	[Theory]
	[InlineData("click Btn-Rate", "given")]
	[InlineData("click btn-back", "")]
	[InlineData("escape", "")]
	public void RateUsPopupShowsWhenLevelThreeLoads(string command, string recorded)
	{
		PlayLevel(2);
		Keep(Enumerable.Repeat(nearTap, 5).ToArray());
		// Five bugs complete level 2, whose objective is 5, and Next Level loads level 3.
		Do("tap 480 320", "wait 3", "click Btn-NextLevel", "wait 1.5");
		Assert.True(Shown("RateUsDialog"));
		Assert.False(Shown("Level"));
		Do(command, "wait 1.5");
		Assert.False(Shown("RateUsDialog"));
		Assert.Equal(recorded, PlayerPrefs.GetString("RateUs"));
		// The store page opens only when Rate is clicked; closing by the lowercase btn-back or by
		// escape records nothing.
		Assert.Equal(recorded != "", output.ToString().Contains("Open URL: https://play.google.com/store/apps/"));
		Assert.Equal("Numbers/3", Get<Image>("Level_Num").sprite.name);
	}
}
