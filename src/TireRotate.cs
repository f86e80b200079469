using UnityEngine;

public class TireRotate : MonoBehaviour {
	public Vector3 r = new Vector3 (-3f, 0f, 0f);
	/// <summary>
	/// Static, so one flag stops or starts every tire.
	/// </summary>
	public static bool isTireRotate;
	// Use this for initialization
	void Start () {
		isTireRotate = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns by r once per frame, so the speed follows the frame rate.
		if (isTireRotate)
		transform.Rotate (r);
	}
}
