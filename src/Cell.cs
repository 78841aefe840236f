/*
 * Holds one flag per cell; the achievement 024 test turns it on to unlock.
 */
using UnityEngine;

public class Cell : MonoBehaviour
{
	public bool hasPillows;
}
