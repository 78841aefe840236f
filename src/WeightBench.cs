/*
 * Holds one flag per weight bench, listed in weightBenches.
 */
using UnityEngine;

public class WeightBench : MonoBehaviour
{
	public bool hasBroFlex2;
}
