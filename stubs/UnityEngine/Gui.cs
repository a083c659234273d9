// Stand-in for the engine's immediate-mode GUI (UnityEngine): nothing is drawn; what is drawn is recorded,
// cut to its groups, and a button is pressed by the player's tap.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public class GUIStyle { }

	public class GUIContent
	{
		public static GUIContent none = new GUIContent ();
	}

	public enum EventType { Layout, Repaint }

	// The event OnGUI is called for: the host's first pass lays out, its second repaints.
	public class Event
	{
		public EventType type;
		public static Event current { get { return new Event { type = Host.guiPass == 0 ? EventType.Layout : EventType.Repaint }; } }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static Color color, backgroundColor;
		// Each open group: its origin, and the rect that clips what is drawn inside it (both before the matrix).
		static Stack<KeyValuePair<Vector2, Rect>> groups = new Stack<KeyValuePair<Vector2, Rect>> ();

		internal static void Begin ()
		{
			skin = null; matrix = Matrix4x4.identity; color = backgroundColor = Color.white;
			groups.Clear ();
		}

		static Vector2 Offset { get { return groups.Count > 0 ? groups.Peek ().Key : Vector2.zero; } }

		// r placed in the open group and cut to its clip rect.
		static Rect Clipped (Rect r)
		{
			r = new Rect (r.x + Offset.x, r.y + Offset.y, r.width, r.height);
			if (groups.Count == 0) return r;
			Rect c = groups.Peek ().Value;
			float x = Mathf.Max (r.x, c.x), y = Mathf.Max (r.y, c.y);
			return new Rect (x, y, Mathf.Max (0, Mathf.Min (r.x + r.width, c.x + c.width) - x), Mathf.Max (0, Mathf.Min (r.y + r.height, c.y + c.height) - y));
		}

		static Rect OnScreen (Rect r)
		{
			r = Clipped (r);
			Vector3 a = matrix.MultiplyPoint3x4 (new Vector3 (r.x, r.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4 (new Vector3 (r.x + r.width, r.y + r.height, 0));
			return new Rect (Mathf.Min (a.x, b.x), Mathf.Min (a.y, b.y), Mathf.Abs (b.x - a.x), Mathf.Abs (b.y - a.y));
		}

		// What lies wholly outside its groups is not drawn.
		static void Record (string kind, Rect r, string text)
		{
			Rect s = OnScreen (r);
			if (groups.Count == 0 || s.width > 0 && s.height > 0) Host.drawn.Add (string.Format ("{0} \"{1}\" at ({2:0},{3:0},{4:0},{5:0}){6}", kind, text.Replace ("\n", "\\n"), s.x, s.y, s.width, s.height, skin != null ? " skin " + skin.name : ""));
		}

		static string Name (Object o) { return o == null ? "" : o.name; }

		public static void Label (Rect r, string text) { Record ("Label", r, text); }
		public static void Box (Rect r, string text) { Record ("Box", r, text); }
		public static void Box (Rect r, Texture image) { Record ("Box", r, Name (image)); }
		public static void Box (Rect r, string text, GUIStyle style) { Record ("Box", r, text); }
		public static void Box (Rect r, GUIContent content, GUIStyle style) { Record ("Box", r, ""); }
		public static void DrawTexture (Rect r, Texture image) { if (color.a > 0) Record ("Texture", r, Name (image)); }

		public static bool Button (Rect r, string text)
		{
			Record ("Button", r, text);
			return Host.guiPass == 1 && Host.tap.HasValue && OnScreen (r).Contains (Host.tap.Value);
		}

		public static void BeginGroup (Rect r) { groups.Push (new KeyValuePair<Vector2, Rect> (new Vector2 (Offset.x + r.x, Offset.y + r.y), Clipped (r))); }
		public static void EndGroup () { if (groups.Count > 0) groups.Pop (); }
	}
}
