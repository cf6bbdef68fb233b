// Stand-in for Unity's Font (the engine cannot run here): only its name.
namespace UnityEngine
{
	public class Font : Object
	{
		public Font(string name) : base(name)
		{
		}
	}
}
