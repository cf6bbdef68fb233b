// Stand-in for Unity's GUI and its renderer (the engine cannot run here): in a Repaint pass it prints
// each label and button with its screen rect; in a MouseUp pass the first enabled button that holds
// the tap takes it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static bool enabled = true;
		private static Stack<Rect> groups = new Stack<Rect>();

		public static void Label(Rect position, string text)
		{
			Draw("Label", "\"" + text + "\"", position);
		}

		/// <summary>
		/// The style is ignored here. Unity draws the label with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Label(position, text);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect screenRect = Draw("Button", (text != "") ? "\"" + text + "\"" : "[" + style.normal.background.name + "]", position);
			if(!enabled || Event.current.type != EventType.MouseUp || !screenRect.Contains(Event.current.mousePosition)) return false;
			Event.current.Use();
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(ToScreen(position));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		static Rect ToScreen(Rect position)
		{
			if(groups.Count == 0) return position;
			return new Rect(groups.Peek().x + position.x, groups.Peek().y + position.y, position.width, position.height);
		}

		static Rect Draw(string control, string content, Rect position)
		{
			Rect screenRect = ToScreen(position);
			if(Event.current.type == EventType.Repaint)
			{
				Console.WriteLine("{0} {1} {2} {3} {4} {5}", control, content, screenRect.x, screenRect.y, screenRect.width, screenRect.height);
			}
			return screenRect;
		}
	}
}
