/*
 * Keeps the TotalBottles count in PlayerPrefs, so each read and write goes to storage;
 * TakeBottleLikeGameCoins subtracts only when the count covers the amount and says whether it did.
 */
using UnityEngine;

public class StatsController
{
	public static StatsController Instance = new StatsController();

	public int TotalBottles
	{
		get { return PlayerPrefs.GetInt("TotalBottles"); }
		set { PlayerPrefs.SetInt("TotalBottles", value); }
	}

	public static bool TakeBottleLikeGameCoins(int count)
	{
		if(Instance.TotalBottles < count) return false;
		Instance.TotalBottles -= count;
		return true;
	}

	public void BuyBottleOnStore(int count)
	{
		TotalBottles += count;
	}
}
