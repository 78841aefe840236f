/*
 * Holds maximum strength; the achievement 014 test blocks at 249.
 */
using UnityEngine;

public class Prisoner : MonoBehaviour
{
	public int maxStrength;
}
