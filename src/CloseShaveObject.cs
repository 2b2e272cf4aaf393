/*
 * Holds a name string and a float setting, theDifference, defaulting to 0.38.
 */
using UnityEngine;

public class CloseShaveObject : MonoBehaviour 
{
   public string name = "CloseShaveObject";
   public float theDifference = 0.38f;

}
