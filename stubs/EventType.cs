// Stand-in for Unity's EventType (the engine cannot run here): a frame's drawing, a tap, or a used-up tap.
namespace UnityEngine
{
	public enum EventType
	{
		Repaint,
		MouseUp,
		Used
	}
}
