using UnityEngine;

public class MenuSoundss : MonoBehaviour {

    public AudioClip buttonSound;
    public AudioClip deathSound;

    public GameObject listnerr;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// PlayOneShot lets clicks overlap instead of cutting each other off.
    /// </summary>
    public void PlayButtonSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(buttonSound);
    }
	
	public void PlayDeathSound()
	{
		listnerr.GetComponent<AudioSource>().PlayOneShot (deathSound);
	}
}
