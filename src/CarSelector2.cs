/*
 * Keeps an array of car prefabs and a car object for car selection; Start, Change and both lookup
 * helpers only log an error, and the helpers return null or an empty string.
 */
using UnityEngine;

public class CarSelector2 : MonoBehaviour 
{
  public GameObject[] carPrefabs;
  string current_body_model;

  public GameObject car;

  // Use this for initialization
  void Start() 
  {
    Debug.LogError("fix this");
  }


  void Update() 
  {

  }


  void Change() 
  {
    Debug.LogError("fix this");
  }

  private GameObject getBodyModel(string name) 
  {
    Debug.LogError("fix this");

    return null;
  }

  private string getBodyModelNextTo(string name) 
  {
    Debug.LogError("fix this");

    return string.Empty;
  }

  void OnGameObjectMouseDown() 
  {

  }

  public void SelectKnightRiderCar(string carName)
  {

  }
}
