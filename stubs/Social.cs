// Stand-in for Unity's Social (the engine cannot run here): there is no game platform, so a report is only logged.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log(string.Format("Social.ReportProgress '{0}' {1}: no platform", achievementID, progress));
			callback(false);
		}
	}
}
