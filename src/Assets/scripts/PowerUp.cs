using UnityEngine;

public class PowerUp
{
	public enum PowerUpType
	{
		None,
		GoldenStaff,
		WormHole,
		WineBooster,
		TigerClaw
	}

	public const int BaseDurationTime = 10;
	public const int DurationTimeStepPerLevel = 2;
	public const string DurationTimePlayerPrefsPostfix = "DurationTime";

	// Kept in PlayerPrefs, where the game's power-up reads its duration in seconds
	public static void SetPowerUpDurationTimeForPowerUpType(PowerUpType type, int level)
	{
		// The key is the type name plus the postfix, for example "GoldenStaffDurationTime". Level
		// 5 gives 10 + 5 * 2 = 20.
		PlayerPrefs.SetInt(type + DurationTimePlayerPrefsPostfix, BaseDurationTime + level * DurationTimeStepPerLevel);
	}
}
