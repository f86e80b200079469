using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it changes nothing at all.
/// </summary>
public class FixedScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
