// Stand-in for Unity's MonoBehaviour (the engine cannot run here): a script on a GameObject.
namespace UnityEngine
{
	public class MonoBehaviour : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}
}
