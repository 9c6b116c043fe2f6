/*
 * Percent chance test: true when a roll from 1 to 100 is at most probablity.
 */
using UnityEngine;

public class Probablity {
	public Probablity () {
	}

	public static bool IsProbablity(float probablity){
		int rand = Random.Range(1,101);

		return rand <= probablity;
	}
}
