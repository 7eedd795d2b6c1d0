/*
 * On Awake, gives the object's mesh a random opaque colour passed through GetMatte, set on
 * .material so only this renderer's instance changes.
 */
using UnityEngine;
using System;

public class RandomMeshColor : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if(GetComponent<MeshRenderer>()){
			Color randomColor= new Color(UnityEngine.Random.Range(0f,1f),UnityEngine.Random.Range(0f,1f),UnityEngine.Random.Range(0f,1f),1);
			GetComponent<MeshRenderer>().material.color=randomColor.GetMatte();
		}
	}

}
