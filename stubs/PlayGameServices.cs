// Stand-in for the Google Play games plugin, a sign-in service: no Google server is reached. It
// signs in with the Google account set on this device, if any, refuses the licence check as a
// licence server's stand-in always does, and answers each report through the plugin's events.
using System;
using System.Collections.Generic;

public static class PlayGameServices
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	public static event Action licenseCheckFailedEvent;
	public static event Action<string, string> unlockAchievementFailedEvent;
	public static event Action<string, bool> unlockAchievementSucceededEvent;
	public static event Action<string, string> incrementAchievementFailedEvent;
	public static event Action<string, bool> incrementAchievementSucceededEvent;
	public static event Action<string, string> submitScoreFailedEvent;
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;

	// The Google account on this device; none by default.
	public static string account;

	static bool signedIn;
	static HashSet<string> unlockedAchievements = new HashSet<string>();

	public static void authenticate()
	{
		signedIn = account != null;
		if (signedIn) authenticationSucceededEvent?.Invoke(account);
		else authenticationFailedEvent?.Invoke("No Google account on this device.");
		licenseCheckFailedEvent?.Invoke();
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Console.WriteLine("PlayGameServices: unlockAchievement " + achievementId);
		if (achievementId == null) unlockAchievementFailedEvent?.Invoke(achievementId, "Unknown achievement ID.");
		else unlockAchievementSucceededEvent?.Invoke(achievementId, unlockedAchievements.Add(achievementId));
	}

	public static void incrementAchievement(string achievementId, int numSteps)
	{
		Console.WriteLine("PlayGameServices: incrementAchievement " + achievementId + " by " + numSteps);
		if (achievementId == null) incrementAchievementFailedEvent?.Invoke(achievementId, "Unknown achievement ID.");
		else incrementAchievementSucceededEvent?.Invoke(achievementId, false);
	}

	public static void submitScore(string leaderboardId, long score)
	{
		Console.WriteLine("PlayGameServices: submitScore " + leaderboardId + " " + score);
		if (leaderboardId == null) submitScoreFailedEvent?.Invoke(leaderboardId, "Unknown leaderboard ID.");
		else submitScoreSucceededEvent?.Invoke(leaderboardId, new Dictionary<string, object> { { "score", score } });
	}
}
