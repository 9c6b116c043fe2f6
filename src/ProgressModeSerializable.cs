/*
 * Serializable pair of integer fields: a mode and a progress value.
 */
using UnityEngine;
using System;

[Serializable]
public class ProgressModeSerializable {
	public int mode;
	
	public int progressValue;
	
	public ProgressModeSerializable()
	{}
}
