using UnityEngine;

// Does the engine's part: builds the scene, starts the GameManager, then makes the calls that the
// game's scripts and menus make. The argument, if any, is the Google account on this device.
if (args.Length > 0) PlayGameServices.account = args[0];
GameManager gameManager = Scene.Build();
gameManager.Start();

gameManager.ReportAchievement("001", 100);
gameManager.ReportAchievement("002", 50);
gameManager.ReportAchievement("008", 30);
gameManager.ReportAchievement("008", 45);
Prisoner prisoner = new GameObject().AddComponent<Prisoner>();
prisoner.maxStrength = 250;
gameManager.prisonerList.Add(prisoner);
gameManager.StartCoroutine(gameManager.CheckForAchievement014());
gameManager.CheckForAchievement024();
gameManager.numTotalInspections = 4;
gameManager.CheckForAchievement021();
gameManager.ReportLeaderBoardScore("Leaderboard001", 1500);
gameManager.ReportLeaderBoardScore("Leaderboard002", 7);
gameManager.Result(true);
gameManager.LeaderBoardResult(true);

// The game menu opens, then its slider moves.
gameManager.UpdateGiftizButton();
gameManager.musicVolumeSlider.sliderValue = 0.8f;
gameManager.AdjustMusicVolume();
gameManager.PlayAudio("SearchComplete");
gameManager.GiftizButton();
