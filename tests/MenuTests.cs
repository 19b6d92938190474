/*
 * Builds the game scene with Scenes.Game, at times with a given screen size, and checks the main
 * menu and help board. The checks cover the layout in RectTransforms, the sound saved under
 * "sound", launches counted under "GameLaunch", the reset dialog, Continue, the store links and
 * the help demo. Ads and OpenURL only print, so their tests look for lines in output. Play clears
 * the static MainMenu flags before each test, so a dialog or help screen left open elsewhere has
 * no effect here.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 1's main menu and help board (jobs 1 to 7).</summary>
public class MenuTests : Play
{
	[Fact]
	public void MenuOpensLaidOutWithTheIntroAndTheSavedSound()
	{
		PlayerPrefs.SetInt("sound", 0);
		// At 1920x1280 the layout must give exactly the positions and sizes checked below.
		Scenes.Game(1920, 1280);
		Assert.Equal(new Vector3(164, -88, 0).ToString(), Rect("Btn-More").anchoredPosition3D.ToString());
		Assert.Equal(new Vector2(280, 152).ToString(), Rect("Btn-More").sizeDelta.ToString());
		Assert.Equal(new Vector3(-140, 120, 0).ToString(), Rect("Btn-Tw").anchoredPosition3D.ToString());
		Assert.Equal(new Vector3(60, 120, 0).ToString(), Rect("Btn-Mail").anchoredPosition3D.ToString());
		Assert.Contains("320x50 banner shown at BottomLeft", output.ToString());
		// The saved sound of 0 mutes the canvas from the start and hides the Audio Button.
		Assert.True(Get<AudioSource>("Canvas").mute);
		Assert.False(Shown("Audio Button"));
		// The intro bugs come in turn: after 0.2 seconds the red one is in and the yellow one is
		// not yet.
		Do("wait 0.2");
		Assert.True(Shown("Bug_Red"));
		Assert.False(Shown("Bug_Yellow"));
		Do("wait 2");
		Assert.Equal("(6, 1.5, 0)", GameObject.Find("Bug_Black").transform.position.ToString());
		Assert.True(GameObject.Find("Ray").transform.eulerAngles.z < 0);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void InterstitialShowsOnLaunchesCountedTwoModThree(int launchesBefore, bool shows)
	{
		PlayerPrefs.SetInt("GameLaunch", launchesBefore);
		Scenes.Game();
		Do("wait 7");
		Assert.Equal(launchesBefore + 1, PlayerPrefs.GetInt("GameLaunch"));
		Assert.Equal(shows, output.ToString().Contains("interstitial shown"));
	}

	[Fact]
	public void SoundButtonTogglesAndIgnoresASecondTapWithinTheTouchLock()
	{
		Scenes.Game();
		Do("click Btn-Sound");
		Assert.True(Get<AudioSource>("Canvas").mute);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("Buttons/Sound-off-button", Get<Image>("Btn-Sound").sprite.name);
		Assert.False(Shown("Audio Button"));
		// 0.3 seconds after the first click the touch lock still holds, so this click changes
		// nothing; 0.1 seconds later, 0.4 in all, it has passed.
		Do("wait 0.3", "click Btn-Sound");
		Assert.True(Get<AudioSource>("Canvas").mute);
		Do("wait 0.1", "click Btn-Sound");
		Assert.False(Get<AudioSource>("Canvas").mute);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(Shown("Audio Button"));
	}

	[Fact]
	public void NewGameAtLevelOneOpensTheGame()
	{
		Scenes.Game();
		Do("click Btn-NewGame", "wait 0.3");
		Assert.True(Shown("GamePlay"));
		Assert.False(Shown("MainMenu"));
	}

	[Theory]
	[InlineData("Btn-Yes", 1, 0)]
	[InlineData("Btn-No", 5, 40)]
	public void NewGameWithProgressAsksFirst(string answer, int level, int score)
	{
		PlayerPrefs.SetInt("current_level", 5);
		PlayerPrefs.SetInt("score", 40);
		Scenes.Game();
		Do("click Btn-NewGame", "wait 0.5");
		Assert.True(Shown("Reset-Dialog"));
		Assert.False(Shown("GamePlay"));
		Do("click " + answer, "wait 1");
		Assert.False(Shown("Reset-Dialog"));
		// The prefix is cut off so that the digit can be compared with the level number.
		Assert.Equal(level.ToString(), Get<Image>("Level_Num").sprite.name.Replace("Numbers/", ""));
		Assert.Equal(score, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void EscapeClosesTheResetDialog()
	{
		PlayerPrefs.SetInt("current_level", 5);
		Scenes.Game();
		Do("click Btn-NewGame", "wait 0.5", "escape", "wait 0.5");
		Assert.False(Shown("Reset-Dialog"));
		Assert.True(Shown("MainMenu"));
		// Escape only closes the dialog; the saved level is untouched.
		Assert.Equal(5, PlayerPrefs.GetInt("current_level"));
	}

	[Fact]
	public void ContinueOpensTheSavedLevel()
	{
		PlayerPrefs.SetInt("current_level", 12);
		Scenes.Game();
		Do("click Btn-Continue", "wait 1");
		// Level 12 has two digits, so it shows two digit images and hides the third.
		Assert.Equal("Numbers/1", Get<Image>("Level_Num").sprite.name);
		Assert.Equal("Numbers/2", Get<Image>("Level_Num1").sprite.name);
		Assert.False(Shown("Level_Num2"));
		Assert.Equal("20", Get<Text>("Text_Objective").text);
		Assert.Equal("0/20", Get<Text>("Goal-Text").text);
	}

	[Theory]
	[InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, "given")]
	[InlineData(NetworkReachability.NotReachable, "")]
	public void RateUsOpensTheStorePageAndRecordsItOnlyOnline(NetworkReachability network, string recorded)
	{
		Application.internetReachability = network;
		Scenes.Game();
		Do("click Btn-RateUs", "wait 0.3");
		Assert.Contains("Open URL: https://store.example/apps/details?id=com.example.game", output.ToString());
		Assert.Equal(recorded, PlayerPrefs.GetString("RateUs"));
	}

	[Fact]
	public void MoreAppsOpensTheDevelopersPage()
	{
		Scenes.Game();
		Do("click Btn-More", "wait 0.3");
		Assert.Contains("Open URL: https://store.example/apps/dev?id=example-developer", output.ToString());
	}

	[Theory]
	[InlineData("click Btn-HelpBack")]
	[InlineData("escape")]
	public void HelpPagesItsTextsRunsTheDemoAndCloses(string close)
	{
		Scenes.Game();
		Do("click Btn-Help");
		// Opening help hides the banner, which is the last line printed.
		Assert.EndsWith("banner hidden", output.ToString().Trim());
		Do("wait 1");
		Assert.StartsWith("The Objective", Get<Text>("txt-help").text);
		Assert.False(Shown("btn-helpTextPre"));
		// Two clicks on Next reach the third and last page, where Next is hidden; Pre goes back to
		// the second.
		Do("click btn-helpTextNext", "wait 0.5", "click btn-helpTextNext", "wait 0.5");
		Assert.StartsWith("At the beginning", Get<Text>("txt-help").text);
		Assert.False(Shown("btn-helpTextNext"));
		Do("click btn-helpTextPre", "wait 0.5");
		Assert.StartsWith("You get only one chance", Get<Text>("txt-help").text);

		Do("wait 0.3");
		GameObject[] demo = Children("HelpBoard");
		// The demo has three small bugs besides the hand and the exploding Bug-Big.
		Assert.Equal(3, demo.Count(g => g.name != "hand" && g.name != "Bug-Big"));
		Assert.True(Shown("Bug-Big"));
		Assert.NotEqual("(-39, -413, 0)", Rect("hand").anchoredPosition3D.ToString());
		Do("wait 8");
		// Eight seconds on, the first demo object has been destroyed.
		Assert.True(demo[0] == null);

		Do(close, "wait 1");
		Assert.False(Shown("Help"));
		// Closing help shows the banner again.
		Assert.EndsWith("banner shown at BottomLeft", output.ToString().Trim());
	}

	[Fact]
	public void BackDuringThePopInLeavesHelpOpenAndBackAfterItCloses()
	{
		Scenes.Game();
		// Back pressed 0.5 seconds in, while help is still popping in, is ignored.
		Do("click Btn-Help", "wait 0.5", "click Btn-HelpBack", "wait 1.5");
		Assert.True(Shown("Help"));
		Assert.Equal(4, Children("HelpBoard").Length);
		Do("click Btn-HelpBack", "wait 1");
		Assert.False(Shown("Help"));
	}

	[Fact]
	public void HelpBugsTouchingTheDemosExplosionChainAndTheDemoStartsAgainAfterThem()
	{
		Scenes.Game();
		Do("click Btn-Help", "wait 2.7");
		GameObject big = GameObject.Find("Bug-Big");
		GameObject[] bugs = Children("HelpBoard").Where(g => g.name != "hand" && g != big).ToArray();
		foreach (GameObject bug in bugs)
			bug.transform.position = big.transform.position;
		Do("wait 0.1");
		Assert.All(bugs, b => Assert.Equal("HelpBug-Big", b.tag));
		// A caught bug takes the explosion's size and a collider of radius 40, and Main.count goes
		// to 3, one for each.
		Assert.Equal(((RectTransform)big.transform).sizeDelta.ToString(), ((RectTransform)bugs[0].transform).sizeDelta.ToString());
		Assert.Equal(40, bugs[0].GetComponent<CircleCollider2D>().radius);
		Assert.Equal(3, Main.count);
		Do("wait 3");
		Assert.True(bugs[0] == null);
		// Three seconds later the caught bugs are destroyed and the count is back to 0, so the
		// demo can start again.
		Assert.Equal(0, Main.count);
	}
}
