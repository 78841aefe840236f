// Stand-in for the Giftiz plugin, a reward service: no Giftiz app is here, so its button stays
// Invisible unless the host sets another state, and a click only says what would open.
using UnityEngine;

public static class GiftizBinding
{
	public enum GiftizButtonState { Invisible, SpinningLogo, BadgeLogo, ExclamationLogo }

	public static GiftizButtonState giftizButtonState = GiftizButtonState.Invisible;

	public static void buttonClicked()
	{
		Debug.Log("Giftiz: no Giftiz app here; the Giftiz page would open.");
	}
}
