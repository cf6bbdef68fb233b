/*
 * Shows either the main menu or the store by activating exactly one of the two objects; Awake
 * publishes the controller as Instance.
 */
using UnityEngine;

public class SelectModeSceneController : MonoBehaviour
{
	public enum UIType
	{
		MainMenu,
		Store
	}

	public static SelectModeSceneController Instance;

	public GameObject mainMenu;
	public GameObject storeMenu;

	void Awake()
	{
		Instance = this;
	}

	public void SetUiType(UIType type)
	{
		mainMenu.SetActive(type == UIType.MainMenu);
		storeMenu.SetActive(type == UIType.Store);
	}
}
