/*
 * Keeps at most one window open under rectTransform, created from the prefab list by WindowsID,
 * with one shared background created lazily on first use. Opening disables the listed selectables.
 * Unless windows are being swapped, opening also shows the background and raises onOneWindowsShow.
 * Closing reverses these steps and raises onNoWindowsShow. A background click closes the window
 * unless the window handles that click itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


namespace pt.quartz.pieces.windows {
	public class MultipleWindowsController : MonoBehaviour {
		
		public  List<WindowsIDGameObject> prefabs;
		public  GameObject windowsBackgroundPrefab;
		public  RectTransform rectTransform;
		public  List<Selectable> disableOnWindowsAtive;

		private WindowController atualWindows;
		private WindowsBackground windowsBackground;

		public UnityEvent onOneWindowsShow;
		public UnityEvent onNoWindowsShow;

		/// <summary>
		/// Creates the background only once and routes its clicks to CloseWindowBackground.
		/// </summary>
		private void Init() {	
			if(windowsBackground == null) {
				GameObject instance = Instantiate(windowsBackgroundPrefab) as GameObject;
				instance.transform.SetParent (rectTransform, false);
				windowsBackground = instance.GetComponent<WindowsBackground>();
				windowsBackground.SetListener(this.CloseWindowBackground);
			}
		}

		public void ExchangeWindow(int windowsID) {
			// Int overload for event wiring. A number matching no listed prefab opens nothing.
			this.ExchangeWindow((WindowsID) Enum.ToObject(typeof(WindowsID), windowsID));
		}
	
		public void ExchangeWindow(WindowsID id) { 		
			// Three cases. The same id toggles the window closed. Another id with a known prefab
			// swaps windows while the background stays visible. With nothing open, the window
			// opens. Another id with no prefab leaves everything unchanged.
			if (atualWindows != null && atualWindows.windowsID.Equals (id)) {
				CloseWindow ();
			} else if (atualWindows != null && WindowsIDGameObject.GetWindowsIDGameObjectByWindowsID (id, this.prefabs) != null) {
				CloseWindow (true, false);
				OpenWindow (id, true);
			} else if (atualWindows == null) {
				OpenWindow (id, false);
			}
		}

		private void OpenWindow(WindowsID id, bool exchange) {
			Init ();
			WindowsIDGameObject gameObject = WindowsIDGameObject.GetWindowsIDGameObjectByWindowsID (id, this.prefabs);
			// An id with no listed prefab opens nothing.
			if(gameObject != null) {			
				GameObject newWindow = Instantiate (gameObject.gameObject) as GameObject;
				newWindow.transform.SetParent (this.rectTransform, false);
				this.atualWindows = newWindow.GetComponent<WindowController>();
	
				atualWindows.TryShow ();		
				EnableSelectables (false);
				if(!exchange) {
					windowsBackground.Show ();
					onOneWindowsShow.Invoke ();
				}
			}
		}

		public void CloseWindow(bool exchange, bool backgroundClick) {	
			Init ();
			if(this.atualWindows != null) {
				// A window that handles background clicks stays open and receives
				// onBackgroundClick instead.
				if(backgroundClick && this.atualWindows.handleBackgroundClick) {
					atualWindows.onBackgroundClick.Invoke ();
				}  
				else {
					atualWindows.TryHide ();
					// Destruction is delayed by timeToHide so the hide animation can play out.
					Destroy(this.atualWindows.gameObject, this.atualWindows.timeToHide);
					this.atualWindows = null;
					EnableSelectables (true);
					if(!exchange) {
						windowsBackground.Hide ();	
						onNoWindowsShow.Invoke ();
					}
				}
			}
		}

		public void CloseWindow() {
			this.CloseWindow (false, false);
		}

		public void CloseWindowBackground() {
			this.CloseWindow (false, true);
		}

		private void EnableSelectables(bool enable) {
			foreach(Selectable s in disableOnWindowsAtive) {
				s.interactable = enable;
			}
		}
	}
}
