/*
 * Component with no members besides a parameterless constructor.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour {
	public SortingLayer () {
	}
}
