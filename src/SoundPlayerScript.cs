/*
 * Plays the game's sound effects as one-shots through the AudioSource on listnerr. Each method
 * only picks a clip, so several sounds can overlap on that one source.
 */
using UnityEngine;

public class SoundPlayerScript : MonoBehaviour {

	public AudioClip bulletWhosh;
	public AudioClip buttonSound;
	public AudioClip explosionSound, bloodSplater, playerHitsound, DeathSoundPlayer, enemyFire;

    /// <summary>
    /// Has to carry an AudioSource; every method looks it up again on each call.
    /// </summary>
    public GameObject listnerr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void PlayButtonClickSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(buttonSound);
    }
    public void PlayBulletExplosionSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(explosionSound);
    }
    public void PlayBloodSplaterrSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(bloodSplater);
    }
    public void PlayerHitSound()
    {
	print ("Player hit sound");
    	    listnerr.GetComponent<AudioSource>().PlayOneShot(playerHitsound);
	}
	public void PlayBulletWhoshSound()
	{
		listnerr.GetComponent<AudioSource>().PlayOneShot(bulletWhosh);
	}
	public void PlayMyDeathSound()
	{
		listnerr.GetComponent<AudioSource>().PlayOneShot (DeathSoundPlayer);
	}
	public void PlayEnemyFireSound()
	{
		listnerr.GetComponent<AudioSource>().PlayOneShot(enemyFire);
	}
}
