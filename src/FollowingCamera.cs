/*
 * Waits in LateUpdate until the found animation stops playing "jump", then once reorients that
 * animation's parent and places this object behind and above the target.
 */
using UnityEngine;

	
public class FollowingCamera : MonoBehaviour {
	public GameObject target;
	private Transform me;
	private Animation an;
	private bool isPositionCorrect = false;
	
	public float distance = 2;
	
	
	void Start () {
		me = transform;
		for(int i = 0; i < target.transform.childCount; i++){
			// If several children carry this name, the last one's animation is used.
			if(target.transform.GetChild(i).name == "!letunsa"){
				an = target.transform.GetChild(i).GetChild(0).animation;
			}
		}
		
	}
	
	void LateUpdate () 
	{
		if(an.IsPlaying("jump")){
			
		}
		else if(!isPositionCorrect){
			an.transform.parent.Rotate(new Vector3(61.93203f,189.9985f, 180f));
			an.transform.parent.position = an.transform.parent.parent.position;
			me.position = target.transform.position - target.transform.forward * distance +target.transform.up * distance * 2;
			isPositionCorrect = true;
		}
	}

}
