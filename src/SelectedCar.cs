using UnityEngine;
using System.Collections;

/// <summary>
/// Refers to the scene car to display.
/// </summary>
public class SelectedCar : MonoBehaviour {
	
	public GameObject car;
	string extension;
	// Use this for initialization
	void Start () {
    Debug.LogError("fix this");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  /// <summary>
  /// A coroutine, so loading can span frames.
  /// </summary>
  IEnumerator loadCar(string selected) {
    Debug.LogError("fix this");

    yield break;
  }
}
