using UnityEngine;

public class ForwardOnMouseDown : MonoBehaviour {
	
  public GameObject[] to; 
	// Use this for initialization
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update () 
  {
	
	}
	
	/// <summary>
	/// Needs a collider here. Each target gets this object with the message.
	/// </summary>
	void OnMouseDown () 
  {
    foreach (GameObject go in to)
      go.SendMessage("OnGameObjectMouseDown", gameObject);
	}
}
