/*
 * Builds the second scene with Scenes.Stack, where screens are pushed onto and popped off
 * Mainstack.stack, and escape pops the top one. Play clears that stack before each test. The last
 * two tests go back to Scenes.Game to check scripts that stand alone.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene 2's screen stack and MainMenu2, and the scripts that stand alone (jobs 14 to 17).</summary>
public class StackTests : Play
{
	[Fact]
	public void EscapePopsTheTopScreenAndPausesTheGame()
	{
		Scenes.Stack();
		Do("escape");
		Assert.True(Shown("main_menu"));
		// With only the menu on the stack, escape leaves it in place.
		Assert.Single(Mainstack.stack);
		Do("click btn_New");
		Assert.True(Shown("game_play"));
		Assert.False(Shown("main_menu"));
		Do("escape");
		Assert.True(Shown("pause"));
		Assert.True(Shown("game_play"));
		Do("escape");
		Assert.False(Shown("pause"));
		// Level complete opens over pause, so escape returns to pause.
		Do("click btn_Pause", "click btn_LevelCompleted");
		Assert.True(Shown("level_complete"));
		Do("escape");
		Assert.False(Shown("level_complete"));
		Assert.True(Shown("pause"));
	}

	[Theory]
	[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, true)]
	[InlineData(NetworkReachability.NotReachable, false)]
	public void MainMenu2LaysOutItsButtonsAndOpensMoreOnlyOnline(NetworkReachability network, bool opens)
	{
		Application.internetReachability = network;
		Scenes.Stack(1920, 1280);
		Assert.Equal("(188, 416, 0)", Rect("btn_Help").anchoredPosition3D.ToString());
		Assert.Equal("(280, 152, 0)", Rect("btn_More").sizeDelta.ToString());
		Do("wait 0.5");
		Assert.True(GameObject.Find("sun_ray").transform.eulerAngles.z < 0);
		Do("click btn_More", "wait 0.3");
		Assert.Equal(opens, output.ToString().Contains("Open URL: https://store.example/apps/dev?id=example-developer"));
	}

	[Fact]
	public void ScrollScriptScrollsWithTimeTimesSpeed()
	{
		Scenes.Game();
		Do("wait 2");
		// The backdrop's offset must equal elapsed time times 0.1, to four decimals.
		Assert.Equal(Time.time * 0.1f, Get<Renderer>("backdrop").material.mainTextureOffset.x, 4);
		Assert.True(Time.time > 1.9f);
	}

	[Fact]
	public void WorkingDemoDrawsAYellowSphereWhenSelected()
	{
		Scenes.Game();
		Do("select Main Camera");
		// Selecting the camera makes the demo print its yellow sphere gizmo.
		Assert.Contains("Gizmo: sphere at (-280, -120, 0.3), radius 1, colour RGBA(1, 0.92, 0.016, 1)", output.ToString());
	}
}
