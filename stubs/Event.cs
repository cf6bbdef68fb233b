// Stand-in for Unity's Event (the engine cannot run here): the event that the current OnGUI pass handles.
namespace UnityEngine
{
	public class Event
	{
		public static Event current = new Event();

		public EventType type;
		public Vector2 mousePosition;

		public void Use()
		{
			type = EventType.Used;
		}
	}
}
