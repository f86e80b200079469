/*
 * Only holds an animals array, which the snow-scene test fills with three objects.
 */
using UnityEngine;

public class snowAnimalHandler : MonoBehaviour {

	public GameObject[] animals;
}
