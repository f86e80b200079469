using UnityEngine;

public class ScriptDisabler : MonoBehaviour {

	public string ScriptName;
	public float disAbleTime;
	// Use this for initialization
	void Start () {

        Invoke("ScriptDis", disAbleTime);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
   

    /// <summary>
    /// Runs disAbleTime seconds after Start. ScriptName must name a MonoBehaviour on this object.
    /// </summary>
    void ScriptDis()
    {
        GetComponent<Animation>().CrossFade("idle");
        (GetComponent(ScriptName) as MonoBehaviour).enabled = false;
        
    }
}
