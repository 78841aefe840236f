/*
 * Holds one flag per infirmary bed, listed in infirmaryBeds.
 */
using UnityEngine;

public class InfirmaryBed : MonoBehaviour
{
	public bool hasMedTech2;
}
