using UnityEngine;

public class NextButt : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only a button named btnNext loads the next scene.
    /// </summary>
    void OnClick()
    {
        if (name == "btnNext")
        {
            Application.LoadLevel(Application.loadedLevel+1);
        }
    }
}
