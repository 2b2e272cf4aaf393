using UnityEngine;

public class ForwardOnCollision : MonoBehaviour {

  public GameObject[] to; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  
  /// <summary>
  /// Relays the hit to every object in the list, passing this object. SendMessage logs an error if
  /// a target has no receiver.
  /// </summary>
  void OnCollisionEnter(Collision col) {
    foreach (GameObject go in to)
      go.SendMessage("OnGameObjectCollision", gameObject);
  }
}
