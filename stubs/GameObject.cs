// Stand-in for Unity's GameObject (the engine cannot run here): holds scripts and sends them messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		private List<MonoBehaviour> components = new List<MonoBehaviour>();

		public bool activeSelf { get; private set; }

		public GameObject(string name) : base(name)
		{
			activeSelf = true;
		}

		/// <summary>
		/// Unlike Unity, adding a script here runs no Awake.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// Calls the method of that name, private too, on each script that has it, as Unity does.
		public void SendMessage(string methodName)
		{
			foreach(MonoBehaviour component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null) method.Invoke(component, null);
			}
		}
	}
}
