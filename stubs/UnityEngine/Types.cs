// Stand-in for the Unity engine: maths, time, input, PlayerPrefs, audio, immediate-mode GUI and the
// other types the scripts name. Nothing is rendered or heard: UnityPlayer keeps what would show.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		public static Vector3 Cross (Vector3 a, Vector3 b) => new (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new (0, 0, 0, 1);

		// Turns +z to forward with +y up: a turn about y (yaw), then about x (pitch).
		public static Quaternion LookRotation (Vector3 forward)
		{
			float length = MathF.Sqrt (forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
			if (length == 0)
				return identity;
			float yaw = MathF.Atan2 (forward.x, forward.z) / 2, pitch = -MathF.Asin (Math.Clamp (forward.y / length, -1, 1)) / 2;
			float sy = MathF.Sin (yaw), cy = MathF.Cos (yaw), sp = MathF.Sin (pitch), cp = MathF.Cos (pitch);
			return new (cy * sp, sy * cp, -sy * sp, cy * cp);
		}

		public static Quaternion Inverse (Quaternion q) => new (-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new (1, 1, 1);
		public static Color black => new (0, 0, 0);

		public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Rect
	{
		/// <summary>
		/// This Rect drops its arguments, unlike Unity's, which keeps position and size.
		/// </summary>
		public Rect (float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		public static int RoundToInt (float f) => (int)MathF.Round (f);
	}

	public static class Time
	{
		public static float timeScale = 1;
		// UnityPlayer runs a fixed frame of 1/60 s.
		public static float deltaTime => timeScale / 60;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, unlike Unity's Screen, which reports the display's real size.
		/// </summary>
		public static int width => 1024;
		public static int height => 768;
	}

	public enum KeyCode { None, Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => UnityPlayer.key == key;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			UnityPlayer.Log.Add (message?.ToString ());
			Console.WriteLine (message);
		}
	}

	// Ints kept in a text file, a "key=value" line each: PLAYERPREFS names it, else PlayerPrefs.txt.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs;

		static string FilePath => Environment.GetEnvironmentVariable ("PLAYERPREFS") is { Length: > 0 } path ? path : "PlayerPrefs.txt";

		static Dictionary<string, int> Prefs => prefs ??= File.Exists (FilePath)
			? File.ReadAllLines (FilePath).Select (line => line.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new ();

		public static int GetInt (string key) => Prefs.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => Prefs [key] = value;
		public static bool HasKey (string key) => Prefs.ContainsKey (key);
		/// <summary>
		/// Only Save writes the file here; Unity also writes its preferences when the application
		/// quits.
		/// </summary>
		public static void Save () => File.WriteAllLines (FilePath, Prefs.Select (p => p.Key + "=" + p.Value));

		internal static void Reload () => prefs = null;
	}

	public static class Application
	{
		public static void Quit () => UnityPlayer.HasQuit = true;

		// Every scene is local.
		public static float GetStreamProgressForLevel (int levelIndex) => 1;
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip (string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	// Plays its clip for the clip's length, in real time; Pause keeps the time left for UnPause.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end, left;

		public bool isPlaying => UnityPlayer.realTime < end;

		public void Play () => (end, left) = (clip ? UnityPlayer.realTime + clip.length : 0, 0);

		public void Stop () => (end, left) = (0, 0);

		public void Pause () => (end, left) = (0, isPlaying ? end - UnityPlayer.realTime : left);

		public void UnPause () => (end, left) = (left > 0 ? UnityPlayer.realTime + left : end, 0);
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Only logs, unlike Unity's Animation.Play, which plays the default clip.
		/// </summary>
		public void Play () => Debug.Log (gameObject.name + " plays its animation");
	}

	public class Collider : Component { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		internal Color[] pixels;

		public Texture2D (int width, int height) => pixels = new Color [width * height];

		public void SetPixels (Color[] colors) => pixels = colors;

		public void Apply () { }
	}

	public class TextAsset : Object { }

	// What OnGUI draws goes to UnityPlayer.Drawn; a button is true in the frame the host clicks it.
	public static class GUI
	{
		public static GUISkin skin = new ();

		public static bool Button (Rect position, string text)
		{
			UnityPlayer.Drawn.Add ("[" + text + "]");
			return text == UnityPlayer.clicked;
		}

		public static void Box (Rect position, string text, GUIStyle style)
			=> UnityPlayer.Drawn.Add ("Box " + text + style.normal.background?.pixels [0]);

		public static void Label (Rect position, string text) => UnityPlayer.Drawn.Add (text);
	}

	public class GUISkin
	{
		public GUIStyle box = new (), label = new ();
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new ();
		public int fontSize;

		public GUIStyle () { }

		public GUIStyle (GUIStyle other)
		{
			normal.background = other.normal.background;
			fontSize = other.fontSize;
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation { }

	public class SerializeField : Attribute { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loads at the end of the frame.
		public static void LoadScene (string sceneName) => UnityPlayer.pending = sceneName;
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent { }
}
