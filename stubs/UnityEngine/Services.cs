// Stand-in for the Unity engine (UnityEngine), not Unity's code: saved settings, assets, the
// platform, logging, sound and rendering, with only the members that the scripts in src/ call.
// What would be seen or heard is kept in fields, and what leaves the game is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	/// <summary>Kept in a file, one "key, tab, value" a line, so that they last between runs.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-stand-in", "playerprefs.txt");

		static Dictionary<string, string> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Read().TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> all = Read();
			all[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, all.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class Sprite : Object { }

	public class Texture2D : Object { }

	/// <summary>Gives the prefabs that the host registers; a sprite is a blank placeholder carrying its path.</summary>
	public static class Resources
	{
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : null;
		public static T Load<T>(string path) where T : Object => typeof(T) == typeof(Sprite) ? (T)(Object)new Sprite { name = path } : (T)Load(path);
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static NetworkReachability? reachability;

		/// <summary>This machine's network state, unless set.</summary>
		public static NetworkReachability internetReachability
		{
			get => reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
			set => reachability = value;
		}

		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) => Console.WriteLine("Gizmo: sphere at " + center + ", radius " + radius + ", colour " + color);
	}

	public class AudioSource : Component
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = gameObject.activeInHierarchy;
		public void Pause() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Component
	{
		public string text = string.Empty;
	}
}
