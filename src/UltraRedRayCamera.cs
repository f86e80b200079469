using UnityEngine;

public class UltraRedRayCamera : MonoBehaviour {
	
	public Material mat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Every frame this camera renders is drawn through mat.
	/// </summary>
	void OnRenderImage(RenderTexture source,RenderTexture destination)
	{
		Graphics.Blit (source, destination, mat);
	}
}
