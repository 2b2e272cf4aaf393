/*
 * Holds driver body textures with matching names, a body mesh and a loading label for driver
 * selection; Start, loadDrivers, OnMouseDown and both lookup helpers only log an error, with the
 * helpers returning null or an empty string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DriverSelector : MonoBehaviour 
{
  public Texture2D[] body_textures;
  public string[] body_textures_names;

  string current_body_texture;
  public GameObject bodyMesh;
  public UILabel loadingLabel;
  string extension;
	// Use this for initialization
	void Start () 
  {
    Debug.LogError("fix this");
	}

  IEnumerator loadDrivers()
  {
    Debug.LogError("fix this");

    yield break;
  }
	
	// Update is called once per frame
	void Update () 
  {

  }

  void OnMouseDown()
  {
    Debug.LogError("fix this");
  }

  private Texture2D getBodyTexture(string name)
  {
    Debug.LogError("fix this");

    return null;
  }

  private string getBodyTextureNextTo(string name)
  {
    Debug.LogError("fix this");

    return string.Empty;
  }	
}
