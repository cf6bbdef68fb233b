// Stand-in for Unity's UnityEngine.Object (the engine cannot run here): a named asset or object.
namespace UnityEngine
{
	public class Object
	{
		public string name;

		public Object()
		{
		}

		public Object(string name)
		{
			this.name = name;
		}
	}
}
