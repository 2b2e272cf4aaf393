using UnityEngine;

/// <summary>
/// Inspector-filled list of car names, with no behaviour of its own.
/// </summary>
public class CarBodyModels : MonoBehaviour {

	public string[] cars;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
