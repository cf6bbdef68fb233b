// Stand-in for Unity's RectOffset (the engine cannot run here): the padding that the store sets.
namespace UnityEngine
{
	public class RectOffset
	{
		public int top;
	}
}
