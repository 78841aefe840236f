/*
 * Holds display text; the failed sign-in test expects this message shown.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{
	public string failedGooglePlayAuthText = "Could not sign in to Google Play. Achievements and leaderboards are not saved.";
}
