using UnityEngine;

public class MusicPp : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		// Keeps the music playing across scene loads.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
