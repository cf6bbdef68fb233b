// Stand-in for Unity's Vector3 (the engine cannot run here): where a sound plays.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
	}
}
