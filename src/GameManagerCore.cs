/*
 * Declares GameManager's scene-wired fields and its achievement state, and starts a session. Start
 * records the game time, subscribes a handler to each PlayGameServices event, then signs in, so
 * each sign-in, licence, unlock, increment and score result comes back through those handlers.
 * achievementStatus, achievement008increments and shouldBeSignedInWithGooglePlay keep progress
 * between reports, and EnableMenu shows the short message menu.
 */
using UnityEngine;
using System.Collections.Generic;

public enum AchievementStatus { Locked, WaitingForUnlock, Unlocked }

/// <summary>
/// The fields the scene wires, the start and the menus of GameManager.
/// </summary>
public partial class GameManager : MonoBehaviour
{
	public GameData data;
	// Indexed by the achievement identifier, 001 to 032.
	public AchievementStatus[] achievementStatus = new AchievementStatus[33];
	/// <summary>
	/// The percentage already sent for achievement 008; the tests expect reports of 30, 45 and 40
	/// to leave it at 45 and send 30 steps, then 15, then nothing.
	/// </summary>
	public int achievement008increments;
	public int numTotalInspections;
	public List<Prisoner> prisonerList = new List<Prisoner>();
	public List<InfirmaryBed> infirmaryBeds = new List<InfirmaryBed>();
	public List<WeightBench> weightBenches = new List<WeightBench>();
	public List<WorkBench> workBenches = new List<WorkBench>();
	public List<Cell> cells = new List<Cell>();
	public bool shouldBeSignedInWithGooglePlay;
	/// <summary>
	/// The session's start in game time; the tests expect a failed sign-in to show its message only
	/// once more than ten seconds have passed since this time.
	/// </summary>
	public float sessionStartTime;
	public UILabel shortMessageMenuMessage;
	public GameObject menuShortMessage;
	public AudioSource music;
	public AudioClip chatBubbleSound;
	public GameObject musicVolume;
	public UISlider musicVolumeSlider;
	public bool usingGiftizButton;
	public GameObject gameMenuMusicVolumeDefault;
	public GameObject gameMenuMusicVolumeGiftiz;
	public GameObject gameMenuGiftizButton;
	public UISprite gameMenuGiftizButtonImage;

	/// <summary>
	/// PlayGameServices raises its events synchronously inside authenticate, so the handlers must
	/// be subscribed first or the sign-in and licence results would be lost.
	/// </summary>
	public virtual void Start()
	{
		sessionStartTime = Time.time;
		// Google Play's results arrive as events
		PlayGameServices.authenticationSucceededEvent += authenticationSucceededEvent;
		PlayGameServices.authenticationFailedEvent += authenticationFailedEvent;
		PlayGameServices.licenseCheckFailedEvent += licenseCheckFailedEvent;
		PlayGameServices.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
		PlayGameServices.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
		PlayGameServices.incrementAchievementFailedEvent += incrementAchievementFailedEvent;
		PlayGameServices.incrementAchievementSucceededEvent += incrementAchievementSucceededEvent;
		PlayGameServices.submitScoreFailedEvent += submitScoreFailedEvent;
		PlayGameServices.submitScoreSucceededEvent += submitScoreSucceededEvent;
		PlayGameServices.authenticate();
	}

	/// <summary>
	/// Only "menuShortMessage" is recognised; any other name does nothing.
	/// </summary>
	public virtual void EnableMenu(string menu)
	{
		switch(menu){
		case "menuShortMessage": NGUITools.SetActive(menuShortMessage, true); break;
		}
	}
}
