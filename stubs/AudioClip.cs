// Stand-in for Unity's AudioClip (the engine cannot run here): only its name.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) : base(name)
		{
		}
	}
}
