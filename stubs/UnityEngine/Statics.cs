// Stand-in for Unity's engine (not Unity's code): time, input, screen, application, resources,
// Debug and Social. The host program sets the input, screen, platform, language and data folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// Time moves 1/60 s a frame.
	public static class Time
	{
		public static float time, deltaTime, fixedTime;
		public static float fixedDeltaTime = 1f / 60;
	}

	public static class Input
	{
		public static bool mouseDown;
		public static Vector3 mousePosition;
		// Names of the keys held this frame, lower case ("escape").
		public static readonly HashSet<string> keys = new HashSet<string>();

		public static bool GetMouseButton(int button) => button == 0 && mouseDown;
		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKey(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static bool showCursor = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			Host.Print("SetResolution " + width + "x" + height);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.OSXPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-data");

		// The host loads the scene at the end of the frame.
		public static void LoadLevel(int index) => Host.levelToLoad = index;
		public static void Quit() => Host.Print("Quit");
	}

	// Loads from the project's Resources/ folder, by path without extension.
	public static class Resources
	{
		public static string folder = FindFolder();

		public static Object Load(string path) => File.Exists(Path.Combine(folder, path + ".png")) ? new Texture { name = path } : null;

		public static void UnloadUnusedAssets() { }

		static string FindFolder()
		{
			for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "Resources"))) return Path.Combine(d.FullName, "Resources");
			return "Resources";
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Print("Debug.Log " + message);
	}

	// Game Center is not rebuilt: signing in succeeds and a report is printed and answered true.
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		// The platform in use; nothing here calls into it.
		public static readonly object Active = new object();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Host.Print("Social.ReportScore " + score + " " + board);
			callback(true);
		}

		public static void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			Host.Print("Social.ReportProgress " + achievement + " " + progress);
			callback(true);
		}
	}

	public sealed class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Host.Print("Social.Authenticate");
			callback(true);
		}
	}

	public enum KeyCode { None, Escape, Space, Return }

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public enum SystemLanguage { English, Spanish, French, German, Portuguese, Russian, Chinese, Korean, Italian, Japanese, Dutch, Swedish, Unknown }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
