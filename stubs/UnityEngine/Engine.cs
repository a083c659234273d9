// Stand-in for the engine's services (UnityEngine): time, input, application, saved values, logging,
// rendering components (recorded, never drawn), audio, animation and the Android bridge (printed).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts exactly Host.frame scaled by timeScale, unlike Unity, where deltaTime
		/// is the measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return Host.frame * timeScale; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>
		/// At most one touch at a time here, whereas Unity reports every finger on the screen.
		/// </summary>
		public static int touchCount { get { return Host.touch.HasValue ? 1 : 0; } }
		public static Touch[] touches { get { return Host.touch.HasValue ? new[] { Host.touch.Value } : new Touch[0]; } }
		public static Vector3 mousePosition {
			get {
				if (Host.touch.HasValue) return Host.touch.Value.position;
				if (Host.tap.HasValue) return new Vector3 (Host.tap.Value.x, Screen.height - Host.tap.Value.y, 0);
				return Vector3.zero;
			}
		}
		public static bool GetKeyDown (KeyCode key) { return key == KeyCode.Escape && Host.escape; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>
		/// Always false here; Unity returns true when running inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static string loadedLevelName { get { return Host.loadedLevelName; } }
		public static string persistentDataPath { get { return Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "player-data")).FullName; } }
		public static void LoadLevel (int index) { Host.RequestLoad (index, index.ToString ()); }
		public static void LoadLevel (string name) { Host.RequestLoad (Host.buildList.FindIndex (s => s.Key == name), name); }
		public static void OpenURL (string url) { Host.Print ("OpenURL " + url); }
		public static void Quit () { Host.Print ("Application.Quit"); Host.quit = true; }
	}

	// Kept in a file, so that values survive a restart of the player, as on a device.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept, unlike Unity's PlayerPrefs, which also stores floats and strings.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		static string file;
		static bool dirty;

		internal static void Open (string path)
		{
			file = path;
			values.Clear ();
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path)) {
					int eq = line.LastIndexOf ('=');
					if (eq > 0) values[line.Substring (0, eq)] = int.Parse (line.Substring (eq + 1));
				}
		}

		internal static void Flush ()
		{
			if (dirty && file != null) File.WriteAllLines (file, values.Select (v => v.Key + "=" + v.Value));
			dirty = false;
		}

		public static IEnumerable<string> All { get { return values.Select (v => v.Key + "=" + v.Value); } }
		public static int GetInt (string key) { int v; return values.TryGetValue (key, out v) ? v : 0; }
		public static void SetInt (string key, int value) { values[key] = value; dirty = true; }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Print ("Log: " + message); }
		public static void LogError (object message) { Host.Print ("Error: " + message); }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		/// <summary>
		/// Found by the object name Main Camera, unlike Unity, which returns the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { GameObject o = GameObject.Find ("Main Camera"); return o == null ? null : o.GetComponent<Camera> (); } }
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public int renderQueue;
		internal Dictionary<string, Color> colors = new Dictionary<string, Color> ();
		public void SetColor (string property, Color value) { colors[property] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[0];
		public void SetVertexCount (int count) { Array.Resize (ref positions, count); }
		/// <summary>
		/// Widths are ignored, unlike Unity, which applies them to the drawn line.
		/// </summary>
		public void SetWidth (float start, float end) { }
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class ParticleSystem : Component
	{
		public float startSpeed, startLifetime;
	}

	public class LensFlare : Behaviour { }

	public class Animation : Behaviour { }

	public class AnimationClip : Object { }

	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateIK (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour> ();
		public bool ikPass;

		internal void Tick ()
		{
			if (enabled && ikPass) foreach (StateMachineBehaviour b in behaviours) b.OnStateIK (this, new AnimatorStateInfo (), 0);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		byte[] pixels;

		public Texture2D (int width, int height) : this (width, height, TextureFormat.RGB24, false) { }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// Nothing is rendered, so the screen's pixels are blank.
		public void ReadPixels (Rect source, int destX, int destY) { Array.Clear (pixels, 0, pixels.Length); }
		public void Apply () { }

		public byte[] EncodeToPNG ()
		{
			var raw = new MemoryStream ();
			for (int y = 0; y < height; y++) {
				raw.WriteByte (0);
				raw.Write (pixels, y * width * 3, width * 3);
			}
			var packed = new MemoryStream ();
			using (var z = new ZLibStream (packed, CompressionLevel.Optimal, true)) raw.WriteTo (z);
			var png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream ();
			foreach (int v in new[] { width, height }) header.Write (BigEndian ((uint)v), 0, 4);
			header.Write (new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
			Chunk (png, "IHDR", header.ToArray ());
			Chunk (png, "IDAT", packed.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static byte[] BigEndian (uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void Chunk (Stream png, string type, byte[] data)
		{
			byte[] body = System.Text.Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			png.Write (BigEndian ((uint)data.Length), 0, 4);
			png.Write (body, 0, body.Length);
			png.Write (BigEndian (~crc), 0, 4);
		}
	}

	// No Java runs here: each call is printed.
	public class AndroidJavaObject
	{
		protected string className;
		string action, extraName, extraValue, type, text;

		public AndroidJavaObject (string className, params object[] args) { this.className = className; if (args.Length > 0) text = args[0].ToString (); }

		void Print (string method, object[] args) { Host.Print ("Android " + className + "." + method + "(" + string.Join (", ", args) + ")"); }

		public void Call (string method, params object[] args)
		{
			Print (method, args);
			if (method == "startActivity" && args[0] is AndroidJavaObject i)
				Host.Print ("Android startActivity: action " + i.action + ", extra " + i.extraName + " = " + i.extraValue + ", type " + i.type);
		}

		public T Call<T> (string method, params object[] args)
		{
			Print (method, args);
			if (method == "setAction") action = (string)args[0];
			if (method == "putExtra") { extraName = (string)args[0]; extraValue = args[1].ToString (); }
			if (method == "setType") type = (string)args[0];
			return (T)(object)this;
		}

		public T CallStatic<T> (string method, params object[] args)
		{
			Print (method, args);
			return (T)(object)new AndroidJavaObject (method == "parse" ? "android.net.Uri" : className, args);
		}

		public T GetStatic<T> (string field)
		{
			if (typeof (T) == typeof (string)) return (T)(object)(className + "." + field);
			return (T)(object)new AndroidJavaObject (className + "." + field);
		}

		public override string ToString () { return text ?? className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
