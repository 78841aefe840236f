/*
 * Handles the Google Play side of the GameManager together with a few audio and banner-button
 * settings. ReportAchievement turns a numbered identifier into a Google Play achievement ID,
 * updates the local achievementStatus array and sends an unlock or increment. The
 * CheckForAchievement methods test game state and call it with 100 or a derived percent.
 * ReportLeaderBoardScore does the same for leaderboard scores. The lower-case event methods log
 * the results that come back from Google Play. UpdateGiftizButton picks which music-volume slider
 * is shown, so AdjustMusicVolume reads whichever slider it last bound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// The identifier must parse as an integer that indexes achievementStatus, for example "014"
	/// gives index 14. Reports for achievements already marked Unlocked are dropped before anything
	/// is sent.
	/// </summary>
	public virtual void ReportAchievement(string identifier, int percent)
	{
		// Called by other scripts to report achievement progress
		int thisID = int.Parse(identifier);
		if (achievementStatus[thisID] != AchievementStatus.Unlocked)
		{
			if (percent >= 100) {
				// This local state is set before the sign-in check, so it changes even when
				// nothing reaches the server.
				achievementStatus[thisID] = AchievementStatus.WaitingForUnlock;
			}
			// Converts identifier to the Google Play achievement ID
			string gpAchievementID = null;
			// An identifier not listed here leaves gpAchievementID null.
			switch(identifier)
			{
				case "001": gpAchievementID = "YOUR_ACHIEVEMENT_ID_001"; break;
				case "002": gpAchievementID = "YOUR_ACHIEVEMENT_ID_002"; break;
				case "003": gpAchievementID = "YOUR_ACHIEVEMENT_ID_003"; break;
				case "004": gpAchievementID = "YOUR_ACHIEVEMENT_ID_004"; break;
				case "005": gpAchievementID = "YOUR_ACHIEVEMENT_ID_005"; break;
				case "006": gpAchievementID = "YOUR_ACHIEVEMENT_ID_006"; break;
				case "007": gpAchievementID = "YOUR_ACHIEVEMENT_ID_007"; break;
				case "008": gpAchievementID = "YOUR_ACHIEVEMENT_ID_008"; break;
				case "009": gpAchievementID = "YOUR_ACHIEVEMENT_ID_009"; break;
				case "010": gpAchievementID = "YOUR_ACHIEVEMENT_ID_010"; break;
				case "011": gpAchievementID = "YOUR_ACHIEVEMENT_ID_011"; break;
				case "012": gpAchievementID = "YOUR_ACHIEVEMENT_ID_012"; break;
				case "013": gpAchievementID = "YOUR_ACHIEVEMENT_ID_013"; break;
				case "014": gpAchievementID = "YOUR_ACHIEVEMENT_ID_014"; break;
				case "015": gpAchievementID = "YOUR_ACHIEVEMENT_ID_015"; break;
				case "016": gpAchievementID = "YOUR_ACHIEVEMENT_ID_016"; break;
				case "017": gpAchievementID = "YOUR_ACHIEVEMENT_ID_017"; break;
				case "018": gpAchievementID = "YOUR_ACHIEVEMENT_ID_018"; break;
				case "019": gpAchievementID = "YOUR_ACHIEVEMENT_ID_019"; break;
				case "020": gpAchievementID = "YOUR_ACHIEVEMENT_ID_020"; break;
				case "021": gpAchievementID = "YOUR_ACHIEVEMENT_ID_021"; break;
				case "022": gpAchievementID = "YOUR_ACHIEVEMENT_ID_022"; break;
				case "023": gpAchievementID = "YOUR_ACHIEVEMENT_ID_023"; break;
				case "024": gpAchievementID = "YOUR_ACHIEVEMENT_ID_024"; break;
				case "025": gpAchievementID = "YOUR_ACHIEVEMENT_ID_025"; break;
				case "026": gpAchievementID = "YOUR_ACHIEVEMENT_ID_026"; break;
				case "027": gpAchievementID = "YOUR_ACHIEVEMENT_ID_027"; break;
				case "028": gpAchievementID = "YOUR_ACHIEVEMENT_ID_028"; break;
				case "029": gpAchievementID = "YOUR_ACHIEVEMENT_ID_029"; break;
				case "030": gpAchievementID = "YOUR_ACHIEVEMENT_ID_030"; break;
				case "031": gpAchievementID = "YOUR_ACHIEVEMENT_ID_031"; break;
				case "032": gpAchievementID = "YOUR_ACHIEVEMENT_ID_032"; break;
			}
			
			// If user is logged in, submit the achievement report.
			if (PlayGameServices.isSignedIn())
			{
				// Reaching 100 always sends a full unlock, never an increment, including for 008.
				if (percent >= 100) {
					PlayGameServices.unlockAchievement(gpAchievementID, true);
					// Achievement unlocks are handled when GMS sends an event going to
					// the functions <unlockAchievementSucceededEvent> or
					// <unlockAchievementFailedEvent>.
				} else {
					// Special case for achievement 008 only granting partial increments
					if (identifier == "008") {
						// Incremental Achievements
						if (percent > achievement008increments) {
							// Only the gain since the last report is sent, and only when it is
							// positive. For example, with 30 stored and a report of 45, the
							// increment is 15 and 45 is stored. Reports at or below the stored
							// value send nothing. The stored value changes only while signed in.
							PlayGameServices.incrementAchievement(gpAchievementID, percent - achievement008increments);
							Debug.Log("Attempting to increment Millionaire's Club achievement from "+achievement008increments+"% to "+percent+"%...");
							achievement008increments = percent;
						}
					}
					// For standard increments
					else {
						// Every partial report for other achievements adds exactly one step,
						// whatever percent is passed; percent is used only in the log.
						PlayGameServices.incrementAchievement(gpAchievementID, 1);
						Debug.Log("Incrementing achievement "+identifier+" at "+percent+"%");
					}
				}
			}
			else
			{
				Debug.Log("Failed to report achievement. Not signed into Google Play.");
			}
		}
	}

	public virtual void Result(bool result)
	{
		// Server response for achievement reporting is confirmed.
		if (result) Debug.Log ("Successfully reported achievement progress.");
		else Debug.Log ("Failed to report achievement.");
	}
	
	/// <summary>
	/// Runs as a coroutine, so it must be started with StartCoroutine. It waits 0.2 seconds before
	/// reading prisonerList. It reports only when the list is non-empty and every prisoner's
	/// maxStrength is at least 250.
	/// </summary>
	public virtual IEnumerator CheckForAchievement014()
	{
		yield return new WaitForSeconds (0.2f);
		if (prisonerList.Count == 0)
			yield break;
		for (int k = 0; k < prisonerList.Count; k++) {
			if (prisonerList[k].maxStrength < 250)
				yield break;
		}
		
		// All prisoners fully upgraded; earn achievement.
		ReportAchievement("014", 100);
	}
	
	/// <summary>
	/// Each of the four lists must have its upgrade flag set on every entry. The first missing flag
	/// ends the check. An empty list passes its loop, so if all four are empty the achievement is
	/// still reported.
	/// </summary>
	public virtual void CheckForAchievement024()
	{
		for (int infirmBed = 0; infirmBed < infirmaryBeds.Count; infirmBed++) {
			if (infirmaryBeds[infirmBed].hasMedTech2 == false)
				return;
		}
		
		for (int weightBench = 0; weightBench < weightBenches.Count; weightBench++) {
			if (weightBenches[weightBench].hasBroFlex2 == false)
				return;
		}
		
		for (int workBench = 0; workBench < workBenches.Count; workBench++) {
			if (workBenches[workBench].hasIndPowerTools == false)
				return;
		}
		
		for (int cell = 0; cell < cells.Count; cell++) {
			if (cells[cell].hasPillows == false)
				return;
		}
		
		// All purchases completed.  Give Achievement
		ReportAchievement("024", 100);
	}
	
	public virtual void CheckForAchievement021()
	{
		// Progress is ten percent per inspection, for example 7 inspections give 70 and 10 give
		// 100, which unlocks. Above 10 nothing is reported at all.
		if (numTotalInspections <= 10) ReportAchievement("021", numTotalInspections*10 );		//gotta manually define %s per level in case max levels change.
	}
	
	
	public virtual void ReportLeaderBoardScore(string identifier, int result)
	{
		// Called by other scripts to report leaderboard scores
		// Converts identifier to the Google Play score ID
		string gpScoreID = null;
		switch(identifier)
		{
			case "Leaderboard001": gpScoreID = "YOUR_LEADERBOARD_ID_001"; break;
			case "Leaderboard002": gpScoreID = "YOUR_LEADERBOARD_ID_002"; break;
			case "Leaderboard003": gpScoreID = "YOUR_LEADERBOARD_ID_003"; break;
			case "Leaderboard004": gpScoreID = "YOUR_LEADERBOARD_ID_004"; break;
		}
		// Every identifier except Leaderboard001 is scaled by 100 before submission, for example
		// 37 becomes 3700.
		if (identifier != "Leaderboard001") result = result*100;
		
		// When not signed in, the score is only logged and is not kept for later.
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.submitScore(gpScoreID, result);
		}
		else
		{
			Debug.Log("Failed to report leaderboard score. Not signed in to Google Play.");
		}
	}
	
	public virtual void LeaderBoardResult(bool result)
	{
		// Server response for leaderboard reporting is confirmed.
		if (result) Debug.Log ("Successfully reported leaderboard score.");
		else Debug.Log ("Failed to report leaderboard score.");
	}
	
	public virtual void authenticationSucceededEvent(string param)
	{
		// Sets the flag that records a successful sign-in; nothing in these methods clears it.
		shouldBeSignedInWithGooglePlay = true;
		Debug.Log("GOOGLE PLAY: Authenticated user: " + param);
	}

	public virtual void authenticationFailedEvent(string error)
	{
		// User doesn't have Google Play or is not signed in.
		if ( Time.time > (sessionStartTime + 10) )
		{
			// The message menu is shown only when the failure comes more than 10 seconds after
			// sessionStartTime. Earlier failures are only logged.
			shortMessageMenuMessage.text = data.failedGooglePlayAuthText;
			EnableMenu("menuShortMessage");
		}
		Debug.Log ("GOOGLE PLAY: Failed to authenticate user with error: " + error);
	}
	
	public virtual void licenseCheckFailedEvent()
	{
		Debug.Log("GOOGLE PLAY: License check failed.");
	}

	public virtual void unlockAchievementFailedEvent(string achievementId, string error) {
		Debug.Log("GOOGLE PLAY: Failed to unlock achievement with ID: " + achievementId + ", with error: " + error);
	}

	public virtual void unlockAchievementSucceededEvent(string achievementId, bool newlyUnlocked) {
		Debug.Log("GOOGLE PLAY: Unlocked achievement with ID: " + achievementId + ", newlyUnlocked: " + newlyUnlocked);
	}

	public virtual void incrementAchievementFailedEvent(string achievementId, string error) {
		Debug.Log("GOOGLE PLAY: Failed to increment achievement with ID: " + achievementId + ", with error: " + error);
	}

	public virtual void incrementAchievementSucceededEvent(string achievementId, bool newlyUnlocked) {
		Debug.Log("GOOGLE PLAY: Incremented achievement with ID: " + achievementId + ", newlyUnlocked: " + newlyUnlocked);
	}

	public virtual void submitScoreFailedEvent(string leaderboardId, string error) {
		Debug.Log("GOOGLE PLAY: Failed to submit leaderboard score with ID: " + leaderboardId + ", with error: " + error);
	}

	public virtual void submitScoreSucceededEvent(string leaderboardId, Dictionary<string, object> scoreReport) {
		Debug.Log("GOOGLE PLAY: Submitted score to leaderboard with ID: " + leaderboardId);
	}
	
	public virtual void AdjustMusicVolume(){
		// Actual audioSource volume range is 0.0:0.5
		music.volume = musicVolumeSlider.sliderValue*0.5f;
		Debug.Log("Changing music volume to "+music.volume);
	}
	
	public virtual void PlayAudio (string thisClip){
		// Only "SearchComplete" plays a sound. Any other name is silently ignored.
		switch(thisClip){
		case "SearchComplete": audio.PlayOneShot(chatBubbleSound, 1.0f); break;
		}
	}
	
	public virtual void UpdateGiftizButton()
	{	
		// Set up Giftiz ad banner if chosen.
		if (GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.Invisible)
		{
			Debug.Log("Giftiz Button state is set to invisible.  Aborting Giftiz button setup...");
			usingGiftizButton = false;
			// musicVolume points at whichever slider object is made active here. The slider
			// binding at the end of this method depends on that.
			musicVolume = gameMenuMusicVolumeDefault;
			NGUITools.SetActive (gameMenuMusicVolumeDefault, true);
			NGUITools.SetActive (gameMenuMusicVolumeGiftiz, false);
			NGUITools.SetActive (gameMenuGiftizButton, false);
		}
		else
		{
			usingGiftizButton = true;
			musicVolume = gameMenuMusicVolumeGiftiz;
			NGUITools.SetActive (gameMenuMusicVolumeDefault, false);
			NGUITools.SetActive (gameMenuMusicVolumeGiftiz, true);
			NGUITools.SetActive (gameMenuGiftizButton, true);
		}
			
		// The slider is rebound and reset from the current volume, for example 0.3 becomes 0.6, so
		// the newly visible slider matches what is playing.
		musicVolumeSlider = (UISlider)musicVolume.GetComponent(typeof(UISlider));
		musicVolumeSlider.sliderValue = music.volume*2;
			
		// The Invisible state has no case here, so the sprite name is left unchanged.
		switch (GiftizBinding.giftizButtonState)
		{
		case GiftizBinding.GiftizButtonState.SpinningLogo:
			gameMenuGiftizButtonImage.spriteName = "giftiz_logo";
			break;
		case GiftizBinding.GiftizButtonState.BadgeLogo:
			gameMenuGiftizButtonImage.spriteName = "giftiz_logo_badge";
			break;
		case GiftizBinding.GiftizButtonState.ExclamationLogo:
			gameMenuGiftizButtonImage.spriteName = "giftiz_logo_warning";
			break;
		}
	}
	
	public virtual void GiftizButton()
	{
		// We have to call this directly instead of using the "SendMessage" method from Unity
		// Giftiz will send its own message to our new button prefab
		GiftizBinding.buttonClicked();
	}
}
