/*
 * Builds a fresh GameManager on one GameObject that also carries its AudioSource and GameData, and
 * creates the separate objects its message menu, music and game menu fields point to. The example
 * and the test constructor both start from this scene.
 */
using UnityEngine;

/// <summary>
/// Does the scene's part: creates the GameManager and the objects the scene wires into its fields.
/// </summary>
public static class Scene
{
	public static GameManager Build()
	{
		GameObject manager = new GameObject();
		// This sits on the same GameObject as GameManager, so the audio property, which looks up
		// an AudioSource on that object, finds it here and not the separate music source.
		manager.AddComponent<AudioSource>();
		GameManager gameManager = manager.AddComponent<GameManager>();
		gameManager.data = manager.AddComponent<GameData>();
		gameManager.menuShortMessage = new GameObject();
		// Starts hidden; the tests expect it to become active only when sign-in fails more than
		// ten seconds into the session.
		gameManager.menuShortMessage.SetActive(false);
		gameManager.shortMessageMenuMessage = gameManager.menuShortMessage.AddComponent<UILabel>();
		gameManager.music = new GameObject().AddComponent<AudioSource>();
		gameManager.music.volume = 0.25f;
		gameManager.chatBubbleSound = new AudioClip { name = "chatBubble" };
		gameManager.gameMenuMusicVolumeDefault = new GameObject();
		gameManager.gameMenuMusicVolumeDefault.AddComponent<UISlider>();
		gameManager.gameMenuMusicVolumeGiftiz = new GameObject();
		gameManager.gameMenuMusicVolumeGiftiz.AddComponent<UISlider>();
		gameManager.gameMenuGiftizButton = new GameObject();
		gameManager.gameMenuGiftizButtonImage = gameManager.gameMenuGiftizButton.AddComponent<UISprite>();
		return gameManager;
	}
}
