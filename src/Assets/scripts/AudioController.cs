/*
 * Draws a button that plays the click clip when it takes a tap; the clip comes from the static
 * Instance set in Awake, so Awake must run before any tap.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public static AudioController Instance;

	public AudioClip buttonClickSound;

	void Awake()
	{
		Instance = this;
	}

	public static bool ButtonSound(Rect position, string text)
	{
		return ButtonSound(position, text, GUI.skin.button);
	}

	public static bool ButtonSound(Rect position, string text, GUIStyle style)
	{
		if(GUI.Button(position, text, style))
		{
			AudioSource.PlayClipAtPoint(Instance.buttonClickSound, new Vector3());
			return true;
		}
		return false;
	}
}
