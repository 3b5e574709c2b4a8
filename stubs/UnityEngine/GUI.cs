// Stand-in for the Unity engine: immediate-mode GUI, skins/styles, GUITexture, WWW (state only; Label/Box texts and drawn textures are recorded per frame, Button sees the host's click).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { ScaleToFit = 2 }

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();

		public GUIStyle() { }
		public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }

		// Estimate: 0.6 em per character, 1.2 em per line, plus padding.
		public Vector2 CalcSize(GUIContent content)
		{
			float em = fontSize > 0 ? fontSize : 14;
			int len = content?.text?.Length ?? 0;
			return new Vector2(len * em * 0.6f + padding.left + padding.right, em * 1.2f + padding.top + padding.bottom);
		}
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

		// Styles are created on demand and kept per name (case-insensitive, as Unity's lookup).
		public GUIStyle GetStyle(string styleName)
		{
			styleName = styleName ?? "";
			if (!styles.TryGetValue(styleName, out GUIStyle s)) styles[styleName] = s = new GUIStyle { name = styleName };
			return s;
		}
		public GUIStyle button { get { return GetStyle("button"); } set { styles["button"] = value; } }
	}

	public static class GUI
	{
		static GUISkin skinValue;
		static readonly GUISkin defaultSkin = new GUISkin { name = "DefaultSkin" };
		static List<string> current = new List<string>();
		static List<KeyValuePair<Texture, Rect>> currentDrawn = new List<KeyValuePair<Texture, Rect>>();

		public static List<string> FrameTexts = new List<string>();   // texts drawn by the last completed OnGUI pass
		public static List<KeyValuePair<Texture, Rect>> FrameDrawn = new List<KeyValuePair<Texture, Rect>>();   // textures that pass drew, and where

		public static GUISkin skin { get { return skinValue != null ? skinValue : defaultSkin; } set { skinValue = value; } }
		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }
		public static bool enabled { get; set; } = true;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		internal static void BeginFrame() { current = new List<string>(); currentDrawn = new List<KeyValuePair<Texture, Rect>>(); }
		internal static void EndFrame() { FrameTexts = current; FrameDrawn = currentDrawn; BeginFrame(); }

		static void Record(string text) { if (!string.IsNullOrEmpty(text)) current.Add(text); }
		static void Draw(Rect position, Texture image) { if (image != null) currentDrawn.Add(new KeyValuePair<Texture, Rect>(image, position)); }

		public static void Label(Rect position, string text, GUIStyle style) { Record(text); }
		public static void Box(Rect position, string text) { Record(text); }

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record(text);
			if (!enabled || !Input.GetMouseButtonDown(0)) return false;
			Vector3 m = Input.mousePosition;
			return position.Contains(new Vector2(m.x, Screen.height - m.y));
		}

		public static void DrawTexture(Rect position, Texture image) { Draw(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Draw(position, image); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { Draw(position, image); }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	// Only compiles: nothing in the game starts a request.
	public class WWW
	{
		public string text { get { return ""; } }
		public string error { get { return "WWW is not available"; } }
	}
}
