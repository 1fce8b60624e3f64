// Stand-in for Unity's immediate-mode GUI: the host types and presses for the next OnGUI pass, and reads the labels drawn.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static string typed, pressed;
		public static List<string> screen = new List<string>();

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();

		public static void Label(string text, GUIStyle style) => screen.Add(text);

		public static string TextField(string text)
		{
			if (typed != null)
				(text, typed) = (typed, null);
			return text;
		}

		public static bool Button(string text, params GUILayoutOption[] options) => pressed == text;
	}

	public class GUILayoutOption { }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}
}
