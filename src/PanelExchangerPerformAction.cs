/*
 * Triggers the main action of the active panel. PeformAction clicks the first child Button tagged
 * MAIN_BUTTON and does nothing if none exists; Instance returns the last object to run Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PanelExchanger))]
public class PanelExchangerPerformAction : MonoBehaviour {
	
	private PanelExchanger panelExchanger;
	private static PanelExchangerPerformAction instance;

	
	// Use this for initialization
	void Awake () {
		instance = this;
		panelExchanger = GetComponent<PanelExchanger>();
	}
	
	public void PeformAction() {

		// Without includeInactive, buttons on inactive objects are not found.
		Button[] buttons = panelExchanger.AtualPanel.GetComponentsInChildren<Button>();

		foreach(Button button in buttons){
			if(button.gameObject.CompareTag("MAIN_BUTTON"))
			{
				button.onClick.Invoke();
				return;
			}
		}

		return;
	}

	public static PanelExchangerPerformAction Instance() {
		return instance;
	}
}
