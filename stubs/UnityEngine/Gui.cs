// Stand-in for Unity's immediate-mode GUI (GUI, GUISkin, GUIStyle): nothing is drawn; each control
// of a frame is recorded for the text picture of the screen, and a pending click makes the first
// button that holds it return true.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Not Unity API: one IMGUI control drawn in a frame.</summary>
    public class GuiControl
    {
        public string Kind, Text, Look;
        public Rect Rect;
    }

    public static class GUI
    {
        internal static Vector2? click;
        internal static List<GuiControl> drawing = new List<GuiControl>();
        internal static List<GuiControl> lastFrame = new List<GuiControl>();

        /// <summary>Null means the default skin; the engine resets it before each OnGUI, as Unity does.</summary>
        public static GUISkin skin { get; set; }

        public static bool Button(Rect position, string text)
        {
            Record("button", text, skin == null ? "default" : skin.name, position);
            if (click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static void Label(Rect position, string text) { Record("label", text, skin == null ? "default" : skin.name, position); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("label", text, "own style", position); }
        public static void DrawTexture(Rect position, Texture image) { Record("texture", "", image == null ? "none" : image.name, position); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

        static void Record(string kind, string text, string look, Rect position)
        {
            drawing.Add(new GuiControl { Kind = kind, Text = text, Look = look, Rect = position });
        }

        internal static void EndFrame()
        {
            lastFrame = drawing;
            drawing = new List<GuiControl>();
            click = null;
        }
    }

    /// <summary>Loaded by name from the Resources folder; the placeholders carry no look of their own.</summary>
    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter }

    public enum ScaleMode { StretchToFill }
}
