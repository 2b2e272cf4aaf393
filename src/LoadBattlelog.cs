/*
 * Activate schedules LoadItems 0.01 s later, once until DeActivate clears the flag; LoadItems
 * destroys every child of ItemTable.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class LoadBattlelog : MonoBehaviour {

	public UITable ItemTable;
	public UIDraggableCamera DragabbleCamera;
	
	private bool isActivated = false;
	
	private void Activate(){
		if(!isActivated){
			Invoke("LoadItems",0.01f);
			isActivated = true;
		}
	}
	
	private void DeActivate(){
		isActivated = false;
	}
	
	private void OnEnable(){
	
	}
	
	private void OnDisable(){
	
	}
	
	private void LoadItems(){
		// Children are copied out first so the transform is not iterated while destroying.
		List<GameObject> objects = new List<GameObject>();
		foreach (Transform child in ItemTable.transform){
			objects.Add(child.gameObject);
		}
		foreach(GameObject each in objects) { 
			Destroy(each);
		}
	}
}
