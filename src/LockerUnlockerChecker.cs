/*
 * Only holds two GameObject arrays, which MenuScene fills with one lock marker per target.
 */
using UnityEngine;

public class LockerUnlockerChecker : MonoBehaviour {

	public GameObject[] alLLocksForModeOne, allLocksForModeTwo;
}
