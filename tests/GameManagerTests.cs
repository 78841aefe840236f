/*
 * Drives GameManager through sign-in, achievement and leaderboard reports, achievement checks,
 * results, audio and the Giftiz menu, then asserts on its fields and on everything written to the
 * console. Each test gets a fresh scene and cleared static state from the constructor. Tests that
 * need Google Play call StartSignedIn, and the others call Start with no account, which makes
 * sign-in fail.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-ins hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
	/// <summary>
	/// Receives all console output once the constructor redirects it; Log returns the whole text so
	/// far.
	/// </summary>
	StringWriter log = new StringWriter();
	GameManager gameManager;
	string Log { get { return log.ToString(); } }

	// A new device: the stand-ins' state cleared, the scene built as the example builds it.
	public GameManagerTests()
	{
		// Resets every static field of PlayGameServices: the account and the events go to null,
		// and the rest get a new default value, so signedIn becomes false and the unlocked set
		// becomes empty. Without this, handlers from earlier tests' GameManagers would stay
		// subscribed and log twice.
		foreach (FieldInfo field in typeof(PlayGameServices).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			field.SetValue(null, field.FieldType == typeof(string) || typeof(Delegate).IsAssignableFrom(field.FieldType) ? null : Activator.CreateInstance(field.FieldType));
		GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.Invisible;
		// Coroutines move this clock on, and AchievementChecks expects it to be exactly 0.2
		// afterwards, so it must start at 0.
		Time.time = 0;
		// Redirected before Build and Start so that none of their output escapes the log.
		Console.SetOut(log);
		gameManager = Scene.Build();
	}

	void StartSignedIn()
	{
		// Set before Start because authenticate reads the account at that moment.
		PlayGameServices.account = "player@example.com";
		gameManager.Start();
	}

	[Fact]
	public void StartSignsInAndTheLicenceCheckFails()
	{
		StartSignedIn();
		Assert.True(gameManager.shouldBeSignedInWithGooglePlay);
		Assert.Contains("GOOGLE PLAY: Authenticated user: player@example.com", Log);
		Assert.Contains("GOOGLE PLAY: License check failed.", Log);
	}

	[Fact]
	public void FailedSignInOpensTheMessageOnlyAfterTenSeconds()
	{
		gameManager.Start();
		Assert.Contains("GOOGLE PLAY: Failed to authenticate user with error: ", Log);
		Assert.False(gameManager.shouldBeSignedInWithGooglePlay);
		// The session started at time 0, so exactly 10 seconds keeps the message hidden and 10.5
		// shows it. authenticate is called again directly to raise the failed event at each time.
		Time.time = 10;
		PlayGameServices.authenticate();
		Assert.False(gameManager.menuShortMessage.activeSelf);
		Time.time = 10.5f;
		PlayGameServices.authenticate();
		Assert.True(gameManager.menuShortMessage.activeSelf);
		Assert.Equal(gameManager.data.failedGooglePlayAuthText, gameManager.shortMessageMenuMessage.text);
	}

	[Fact]
	public void AchievementUnlocksAtHundredAndAddsOneStepBelow()
	{
		StartSignedIn();
		// A report of 100 unlocks and marks the achievement WaitingForUnlock. A report of 70
		// leaves it Locked and sends a single increment step.
		gameManager.ReportAchievement("001", 100);
		gameManager.ReportAchievement("002", 70);
		Assert.Equal(AchievementStatus.WaitingForUnlock, gameManager.achievementStatus[1]);
		Assert.Equal(AchievementStatus.Locked, gameManager.achievementStatus[2]);
		Assert.Contains("GOOGLE PLAY: Unlocked achievement with ID: YOUR_ACHIEVEMENT_ID_001, newlyUnlocked: True", Log);
		Assert.Contains("PlayGameServices: incrementAchievement YOUR_ACHIEVEMENT_ID_002 by 1", Log);
		Assert.Contains("GOOGLE PLAY: Incremented achievement with ID: YOUR_ACHIEVEMENT_ID_002", Log);
	}

	[Fact]
	public void Achievement008SendsOnlyTheGain()
	{
		StartSignedIn();
		gameManager.ReportAchievement("008", 30);
		gameManager.ReportAchievement("008", 45);
		// Reports 30, 45 and 40: 30 sends 30 steps, 45 sends only the 15 gained, and 40, being
		// lower, adds nothing after the 45 message.
		gameManager.ReportAchievement("008", 40);
		Assert.Equal(45, gameManager.achievement008increments);
		Assert.Contains("by 30\n", Log);
		Assert.Contains("from 0% to 30%", Log);
		Assert.EndsWith("by 15\nGOOGLE PLAY: Incremented achievement with ID: YOUR_ACHIEVEMENT_ID_008, newlyUnlocked: False\n" +
			"Attempting to increment Millionaire's Club achievement from 30% to 45%...\n", Log);
	}

	[Fact]
	public void NothingReachesGooglePlayWhenNotSignedInOrAlreadyUnlocked()
	{
		gameManager.Start();
		log.GetStringBuilder().Clear();
		// Without sign-in, the status still becomes WaitingForUnlock, but each report logs only
		// its failure line.
		gameManager.ReportAchievement("003", 100);
		gameManager.ReportLeaderBoardScore("Leaderboard001", 5);
		Assert.Equal(AchievementStatus.WaitingForUnlock, gameManager.achievementStatus[3]);
		Assert.Equal("Failed to report achievement. Not signed into Google Play.\nFailed to report leaderboard score. Not signed in to Google Play.\n", Log);

		log.GetStringBuilder().Clear();
		gameManager.achievementStatus[4] = AchievementStatus.Unlocked;
		// An achievement already Unlocked produces no output at all.
		gameManager.ReportAchievement("004", 100);
		Assert.Equal("", Log);
	}

	[Fact]
	public void UnknownIdentifiersReachTheFailedEvents()
	{
		StartSignedIn();
		// An identifier with no mapping reaches PlayGameServices as null, the only case that
		// raises its failed events, and the null prints as nothing after "ID: ".
		gameManager.ReportAchievement("000", 100);
		gameManager.ReportLeaderBoardScore("Leaderboard009", 5);
		Assert.Contains("GOOGLE PLAY: Failed to unlock achievement with ID: , with error: ", Log);
		Assert.Contains("GOOGLE PLAY: Failed to submit leaderboard score with ID: , with error: ", Log);
	}

	[Fact]
	public void AchievementChecks()
	{
		StartSignedIn();
		foreach (int strength in new[] { 250, 249 })
		{
			Prisoner prisoner = new GameObject().AddComponent<Prisoner>();
			prisoner.maxStrength = strength;
			gameManager.prisonerList.Add(prisoner);
		}
		// Two WaitForSeconds steps total 0.2 seconds. With strengths 250 and 249 the achievement
		// stays Locked, and raising 249 to 300 unlocks it.
		gameManager.StartCoroutine(gameManager.CheckForAchievement014());
		Assert.Equal(0.2f, Time.time);
		Assert.Equal(AchievementStatus.Locked, gameManager.achievementStatus[14]);
		gameManager.prisonerList[1].maxStrength = 300;
		gameManager.StartCoroutine(gameManager.CheckForAchievement014());
		Assert.Equal(AchievementStatus.WaitingForUnlock, gameManager.achievementStatus[14]);

		gameManager.cells.Add(new GameObject().AddComponent<Cell>());
		gameManager.CheckForAchievement024();
		Assert.Equal(AchievementStatus.Locked, gameManager.achievementStatus[24]);
		gameManager.cells[0].hasPillows = true;
		gameManager.CheckForAchievement024();
		Assert.Equal(AchievementStatus.WaitingForUnlock, gameManager.achievementStatus[24]);

		// Eleven inspections log nothing, since the log runs straight from the 024 unlock to the
		// 021 step. Four inspections send one step, logged as 40%.
		gameManager.numTotalInspections = 11;
		gameManager.CheckForAchievement021();
		gameManager.numTotalInspections = 4;
		gameManager.CheckForAchievement021();
		Assert.EndsWith("YOUR_ACHIEVEMENT_ID_024, newlyUnlocked: True\n" +
			"PlayGameServices: incrementAchievement YOUR_ACHIEVEMENT_ID_021 by 1\n" +
			"GOOGLE PLAY: Incremented achievement with ID: YOUR_ACHIEVEMENT_ID_021, newlyUnlocked: False\n" +
			"Incrementing achievement 021 at 40%\n", Log);
	}

	[Fact]
	public void LeaderboardScoresAreScaledButForLeaderboard001()
	{
		StartSignedIn();
		// Leaderboard001 is sent unchanged, while Leaderboard004's 7 is sent as 700.
		gameManager.ReportLeaderBoardScore("Leaderboard001", 1500);
		gameManager.ReportLeaderBoardScore("Leaderboard004", 7);
		Assert.Contains("PlayGameServices: submitScore YOUR_LEADERBOARD_ID_001 1500\n", Log);
		Assert.Contains("PlayGameServices: submitScore YOUR_LEADERBOARD_ID_004 700\n", Log);
		Assert.Contains("GOOGLE PLAY: Submitted score to leaderboard with ID: YOUR_LEADERBOARD_ID_004", Log);
	}

	[Fact]
	public void ResultsAreLogged()
	{
		// Needs no sign-in; each call only logs success or failure.
		gameManager.Result(true);
		gameManager.Result(false);
		gameManager.LeaderBoardResult(true);
		gameManager.LeaderBoardResult(false);
		Assert.Equal("Successfully reported achievement progress.\nFailed to report achievement.\n" +
			"Successfully reported leaderboard score.\nFailed to report leaderboard score.\n", Log);
	}

	[Fact]
	public void MusicVolumeAndSounds()
	{
		gameManager.UpdateGiftizButton();
		gameManager.musicVolumeSlider.sliderValue = 0.8f;
		// A slider value of 0.8 is expected to set the music volume to 0.4.
		gameManager.AdjustMusicVolume();
		Assert.Equal(0.4f, gameManager.music.volume);
		log.GetStringBuilder().Clear();
		// "Other" plays nothing; "SearchComplete" plays the chat bubble at volume 1.
		gameManager.PlayAudio("Other");
		gameManager.PlayAudio("SearchComplete");
		Assert.Equal("AudioSource: playing chatBubble at volume 1\n", Log);
	}

	[Fact]
	public void GiftizButtonFollowsItsState()
	{
		// With the Invisible state, only the default volume slider shows. BadgeLogo swaps in the
		// Giftiz slider, set to 0.5, and the button with its badge sprite.
		gameManager.UpdateGiftizButton();
		Assert.False(gameManager.usingGiftizButton);
		Assert.True(gameManager.gameMenuMusicVolumeDefault.activeSelf);
		Assert.False(gameManager.gameMenuMusicVolumeGiftiz.activeSelf);
		Assert.False(gameManager.gameMenuGiftizButton.activeSelf);

		GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.BadgeLogo;
		gameManager.UpdateGiftizButton();
		Assert.True(gameManager.usingGiftizButton);
		Assert.False(gameManager.gameMenuMusicVolumeDefault.activeSelf);
		Assert.True(gameManager.gameMenuMusicVolumeGiftiz.activeSelf);
		Assert.True(gameManager.gameMenuGiftizButton.activeSelf);
		Assert.Equal("giftiz_logo_badge", gameManager.gameMenuGiftizButtonImage.spriteName);
		Assert.Equal(0.5f, ((UISlider)gameManager.gameMenuMusicVolumeGiftiz.GetComponent(typeof(UISlider))).sliderValue);

		gameManager.GiftizButton();
		Assert.Contains("Giftiz page would open", Log);
	}
}
