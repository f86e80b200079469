/*
 * Toggles a sniper scope on click: it plays a camera animation, swaps the crosshair for the scope
 * screen and tracks the state in ScopeOn. Start hides this object unless the object tagged "gun"
 * is named "Sniper".
 */
using UnityEngine;

public class ScopeScript : MonoBehaviour {
	
	private bool ScopeOn;
	public GameObject crossHair, scopeSceen;
	void Start () {
		ScopeOn = false;
		scopeSceen.SetActive (false);
		if(GameObject.FindGameObjectWithTag("gun").name=="Sniper")
		{
			gameObject.SetActive(true);
		}else{
			gameObject.SetActive(false);
		}
	}
	void Update () {
	}
	void OnClick()
	{
		if (ScopeOn)
		{
			Camera.main.GetComponent<Animation>().Play ("scopeFinishAnimation");
			crossHair.SetActive(true);
			scopeSceen.SetActive(false);
			ScopeOn = false;
		}
		else if (!ScopeOn)
		{
			Camera.main.GetComponent<Animation>().Play ("ScopeAnimation");
			crossHair.SetActive(false);
			scopeSceen.SetActive(true);
			ScopeOn = true;
		}
	}
}
