// Stand-in for Unity's AudioSource (the engine cannot run here): logs the clip it would play.
namespace UnityEngine
{
	public class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("Sound: " + clip.name);
		}
	}
}
