using UnityEngine;

/// <summary>
/// Unlocks an achievement by reporting it at full progress.
/// </summary>
public class achievementUnlocker {
	private static achievementUnlocker instance = null;

	public static achievementUnlocker getInstance()
	{
		if(instance == null)
		{
			instance = new achievementUnlocker();
		}
		return instance;
	}

	public void unlockAchievement(string id)
	{
		Social.ReportProgress(id, 100.0, (bool success) => {
			Debug.Log("unlockAchievement " + id + ": " + success);
		});
	}
}
