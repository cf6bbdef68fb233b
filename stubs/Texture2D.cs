// Stand-in for Unity's Texture2D (the engine cannot run here): only its name.
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public Texture2D(string name) : base(name)
		{
		}
	}
}
