using UnityEngine;

/// <summary>
/// Inspector-filled list of texture names, with no behaviour of its own.
/// </summary>
public class DriverBodyTextures : MonoBehaviour {
	
	public string[] textures;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
