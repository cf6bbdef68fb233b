// Stand-in for Unity's TextAnchor (the engine cannot run here): the anchors that the store uses.
namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleLeft,
		MiddleRight
	}
}
