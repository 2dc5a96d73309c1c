/*
 * While an "Env"-tagged collider stays in its trigger, shifts the main camera vertically by a
 * random integer from -10 to 9.
 */
using System;
using UnityEngine;

	
public class Shaking : MonoBehaviour {

	void Start(){
			
	}
	
	void Update () {
		
	}
	
	void OnTriggerStay(Collider other){
		if(other.tag == "Env"){
			Camera.mainCamera.transform.position = Camera.mainCamera.transform.position + Vector3.up * UnityEngine.Random.Range(-10, 10);
		}
	}
}
