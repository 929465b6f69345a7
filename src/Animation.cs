/*
 * Holds two protected fields; its Start and Update bodies are empty.
 */
using UnityEngine;

public class Animation {

	protected int  timeAnimation	;
	protected int  typeBGAnim 		= 1;

	void Start () {
	}
	
	void Update () {
	
	}
}
