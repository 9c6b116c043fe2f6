/*
 * Shows the panel at a given index after deactivating every panel in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelExchanger : MonoBehaviour {
	public List<GameObject> panels;
	GameObject atualPanel;
	public GameObject AtualPanel{get{return atualPanel;}}

	public void OpenPanel(int panelIndex){
		foreach(GameObject panel in panels){
			panel.SetActive(false);
		}

		atualPanel = panels[panelIndex];
		atualPanel.SetActive(true);
	}
	
}
