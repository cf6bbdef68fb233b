// Stand-in for Unity's GUIStyleState (the engine cannot run here).
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}
}
