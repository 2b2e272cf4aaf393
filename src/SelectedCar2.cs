using UnityEngine;

/// <summary>
/// Refers to the scene car to display.
/// </summary>
public class SelectedCar2 : MonoBehaviour {
	
	public GameObject car;
	
	// Use this for initialization
	void Start () {
    Debug.LogError("fix this");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
