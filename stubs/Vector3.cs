// Stand-in for Unity's Vector3 (the engine cannot run here): where a sound plays, unused without a scene to place it in.
namespace UnityEngine
{
	public struct Vector3
	{
	}
}
