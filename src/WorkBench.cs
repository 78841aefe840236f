/*
 * Holds one flag per work bench, listed in workBenches.
 */
using UnityEngine;

public class WorkBench : MonoBehaviour
{
	public bool hasIndPowerTools;
}
