// Stand-in for Unity's Vector2 (the engine cannot run here): a point on the screen.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
