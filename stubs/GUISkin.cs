// Stand-in for Unity's GUISkin (the engine cannot run here): the button style and font that the store uses.
namespace UnityEngine
{
	public class GUISkin : Object
	{
		public GUIStyle button;
		public Font font;
	}
}
