/*
 * Reports an achievement as fully complete, progress 100, and logs whether the report succeeded.
 */
using UnityEngine;

public class AchievementsController
{
	public static void ReportAchievement(string id)
	{
		Social.ReportProgress(id, 100.0, delegate(bool success)
		{
			Debug.Log(string.Format("Achievement '{0}' reported: {1}", id, success));
		});
	}
}
