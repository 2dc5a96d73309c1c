/*
 * Reads the local rotation in each Update and writes it back in FixedUpdate.
 */
using UnityEngine;

	
public class Rotator : MonoBehaviour {
	public Quaternion rot;
	

	
	void Start(){
		
	}
	
	void Update () {
		rot = transform.localRotation;
	}
	void FixedUpdate () {
		transform.localRotation = rot;
	}
	
	
}
