// Stand-in for Unity's Screen (the engine cannot run here): a 960 x 640 screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static readonly int width = 960;
		public static readonly int height = 640;
	}
}
