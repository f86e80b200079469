/*
 * Handles buttons on the animal choice screen, telling them apart by GameObject name. Start takes
 * the animal list and the sound component from the object named "Handler". Next cycles the shown
 * animal, Back loads the previous scene, and HuntStart saves the choice, shows an interstitial and
 * a loading indicator, then loads the scene two ahead after one second.
 */
using UnityEngine;

public class snowAnimalsbuttons : MonoBehaviour {
    GameObject lvlHandler;
    GameObject[] myAnimals;
    public GameObject spLoading;
	MenuSoundss soundObj;
    /// <summary>
    /// Static, so every button shares it; Start sets it back to 0.
    /// </summary>
    static int shownAnimal=0;
    // Use this for initialization
    void Start () {
        shownAnimal=0;
        lvlHandler = GameObject.Find("Handler");
        myAnimals = lvlHandler.GetComponent<snowAnimalHandler>().animals;
		soundObj=lvlHandler.GetComponent<MenuSoundss>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
		soundObj.PlayButtonSound ();
        if (name =="btnNext")
        {
            myAnimals[shownAnimal].SetActive(false);
            shownAnimal++;
            // Only the first two animals cycle: 0, 1, 0.
            shownAnimal %= 2;
            myAnimals[shownAnimal].SetActive(true);
        }
        else if (name== "btnBack")
        {
            print("sd");
            Application.LoadLevel(Application.loadedLevel-1);
        }
        else if (name == "btnHuntStart")
        {
            // Stored number is offset by 5, so the first animal stores 5 and the second stores 6.
            PlayerPrefs.SetInt("SelectedAnimal",shownAnimal+5);
            ShowIntersertialAdds();
            spLoading.SetActive(true);
            Invoke("MoveToNext", 1.0f);

        }

    }
    void MoveToNext()
    {
        Application.LoadLevel(Application.loadedLevel + 2);
    }
    void ShowIntersertialAdds()
    {
        AdMob.showInterstital();
    }
}
