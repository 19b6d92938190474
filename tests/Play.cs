using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the start's scenes with saved settings of their own and drives them with the start's
/// commands; what the stand-ins print is kept in output.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		MainMenu.isHelp = MainMenu.isDialog = MainMenu.noInternet = false;
		Mainstack.stack.Clear();
		Console.SetOut(output);
	}

	public void Dispose() => File.Delete(PlayerPrefs.path);

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Scenes.Command(command);
	}

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static RectTransform Rect(string name) => (RectTransform)GameObject.Find(name).transform;

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static GameObject[] Children(string name) => GameObject.Find(name).transform.Cast<Transform>().Select(t => t.gameObject).ToArray();

	/// <summary>Opens the saved level through Continue and starts it with Play.</summary>
	protected static void PlayLevel(int level)
	{
		PlayerPrefs.SetInt("current_level", level);
		Scenes.Game();
		Do("click Btn-Continue", "wait 1", "click Btn-Play", "wait 1");
	}

	/// <summary>Leaves a bug at each position (world units, the screen's centre at 0,0) and takes the others off the board.</summary>
	protected static void Keep(params Vector3[] positions)
	{
		GameObject[] bugs = Children("Board");
		for (int i = 0; i < bugs.Length; i++)
			if (i < positions.Length)
				bugs[i].transform.position = positions[i];
			else
				bugs[i].SetActive(false);
	}
}
