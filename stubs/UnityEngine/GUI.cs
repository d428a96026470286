// A plain stand-in for the Unity engine: the immediate-mode GUI, textures and Resources. Nothing is rendered:
// the GUI keeps the list of what the frame drew, and a button answers the frame's tap.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		internal static Vector2? tap;
		static readonly Stack<(Vector2, Rect)> groups = new Stack<(Vector2, Rect)>();
		static Vector2 origin;
		static Rect clip;

		internal static void Begin()
		{
			Player.screen.Clear();
			groups.Clear();
			origin = new Vector2(0, 0);
		}

		public static void DrawTexture(Rect position, Texture image) => Draw("texture", image?.name, position);

		public static void Label(Rect position, string text, GUIStyle style) => Draw("label", text, position);

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			if (!Draw("button", image?.name, position))
				return false;
			tap = null;
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			var start = new Vector2(origin.x + position.x, origin.y + position.y);
			Place(ref position);
			groups.Push((origin, clip));
			origin = start;
			clip = position;
		}

		public static void EndGroup() => (origin, clip) = groups.Pop();

		// Records what is drawn where, cut to the group it is in; true when the frame's tap is inside it.
		static bool Draw(string kind, string name, Rect position)
		{
			if (!Place(ref position))
				return false;
			Player.screen.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0} {3:0} {4:0} {5:0}",
				kind, name, position.x, position.y, position.width, position.height));
			return tap is Vector2 t && position.Contains(new Vector3(t.x, t.y, 0));
		}

		static bool Place(ref Rect r)
		{
			r = new Rect(origin.x + r.x, origin.y + r.y, r.width, r.height);
			if (groups.Count == 0)
				return true;
			float x = Math.Max(r.x, clip.x), y = Math.Max(r.y, clip.y);
			r = new Rect(x, y, Math.Min(r.x + r.width, clip.x + clip.width) - x, Math.Min(r.y + r.height, clip.y + clip.height) - y);
			return r.width > 0 && r.height > 0;
		}
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class Resources
	{
		// Finds Resources/<path>.png beside the program: a texture with the PNG's own width and height.
		public static Object Load(string path, Type systemTypeInstance)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			var png = File.ReadAllBytes(file).AsSpan();
			return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.Slice(16)), BinaryPrimitives.ReadInt32BigEndian(png.Slice(20))) { name = path };
		}
	}
}
