/*
 * Component with no members besides a parameterless constructor.
 */
using UnityEngine;

public class SortingLayerChilds : MonoBehaviour {
	public SortingLayerChilds () {
	}
}
