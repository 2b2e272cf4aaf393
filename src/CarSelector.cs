using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the car body models, paired by index with their names, and the asset downloads kept for
/// unloading.
/// </summary>
public class CarSelector : MonoBehaviour 
{
  public GameObject[] body_models;
  public string[] body_models_names;
 
  private string current_body_model;
  public GameObject car;
  public UILabel loadingLabel;
  string extension;
	
  List<WWW> loaded;
	// Use this for initialization
	void Start () 
  {
    // Created before the coroutine starts so that UnLoad has a list to walk.
    loaded = new List<WWW>();
    StartCoroutine(loadCars());	
	}
	
  IEnumerator loadCars()
  {
    Debug.LogError("fix this");

    yield break;
  }

  void OnMouseDown()
  {
    Debug.LogError("fix this");
  }

	// Update is called once per frame
	void Update () 
  { 
		
	}

  private GameObject getBodyModel(string name)
  {
    for (int i = 0; i < body_models_names.Length; ++i) 
    {
 	    if (body_models_names[i] == name) 
      {
        return body_models[i];
      }
    } 

    return null;
  }

  /// <summary>
  /// Returns the name after the given one. It wraps to index 0 when that name is last or not
  /// found.
  /// </summary>
  private string getBodyModelNextTo(string name)
  {
    int index = 0;

    for (int i = 0; i < body_models_names.Length; ++i)
    {
      if (body_models_names[i] == name)
      {
        if (i < body_models_names.Length - 1)
        {
          index = i + 1;
        }

        break;
      }
    }

    return body_models_names[index];
  }

  /// <summary>
  /// Receiver for the message sent by ForwardOnMouseDown; a forwarded click acts like a click here.
  /// </summary>
  void OnGameObjectMouseDown()
  {
    OnMouseDown();
  }

  void UnLoad()
  {   
    Debug.Log("OnDestroy is called ... loaded objects count is " + loaded.Count);

    // Unload(true) also destroys every asset already loaded from the bundle.
    foreach (WWW www in loaded)
    {
      www.assetBundle.Unload(true);
    }
  }
}
