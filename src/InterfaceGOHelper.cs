/*
 * Looks up a component by its type name on a GameObject, given directly or found by scene name,
 * and returns it as interface T.
 */
using UnityEngine;

public class InterfaceGOHelper {
	public InterfaceGOHelper () {
	}

	//FindFadeScreen
	public static IFade FindFadeScreen(GameObject gameObject, string scriptControllerName){
		return FindInterfaceOfGO<IFade> (gameObject, scriptControllerName);
	}

	//FindInterfaceOfGO
	public static T FindInterfaceOfGO<T>(string gameObjectName, string scriptControllerName) where T : class, Interface{
		GameObject gameObject =  GameObject.Find (gameObjectName);
		return FindInterfaceOfGO<T> (gameObject, scriptControllerName);

	}
	
	public static T FindInterfaceOfGO<T>(GameObject gameObject, string scriptControllerName) where T : class, Interface{
		
		if(gameObject != null)
			return gameObject.GetComponent (scriptControllerName) as T;
		
		return null;
	}
}
