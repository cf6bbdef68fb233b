// Stand-in for Unity's GUIStyle (the engine cannot run here): the settings that the store sets.
namespace UnityEngine
{
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public RectOffset padding = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			font = other.font;
			fontSize = other.fontSize;
			alignment = other.alignment;
			padding.top = other.padding.top;
			normal.background = other.normal.background;
			normal.textColor = other.normal.textColor;
		}
	}
}
