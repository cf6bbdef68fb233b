public class PersonController
{
	// 0..3 are the values kept under StoreMenuController.PlayerVehicleKey
	public enum PlayerVehicle
	{
		TheFatDragon,
		HoverBoard,
		StolenCape,
		UFOFromPluto,
		/// <summary>
		/// None is 4, past the stored 0..3.
		/// </summary>
		None
	}
}
