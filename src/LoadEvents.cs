/*
 * Activate hides OtherPanel and shows EventsPanel 0.01 s later, once until DeActivate clears the
 * flag; DeActivate and disabling this component restore OtherPanel.
 */
using UnityEngine;
using LitJson;

public class LoadEvents : MonoBehaviour {

	public GameObject EventsPanel;
	public GameObject OtherPanel;
	
	private bool isActivated = false;
	
	private void Activate(){
		if(!isActivated){
			OtherPanel.SetActive(false);
			Invoke("LoadItems",0.01f);
			isActivated = true;
		}
	}
	
	private void DeActivate(){
		isActivated = false;
		EventsPanel.SetActive(false);
		OtherPanel.SetActive(true);
	}
	
	private void OnEnable(){
	
	}
	
	private void OnDisable(){
		EventsPanel.SetActive(false);
		OtherPanel.SetActive(true);
	}
	
	private void LoadItems(){
		EventsPanel.SetActive(true);
	}
}
