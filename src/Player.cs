/*
 * Moves the player each Update once the "jump" animation has finished: a one-time setup
 * repositions the model, then keyboard axes plus accelerometer tilt steer it, ground below within
 * 30 units earns points, and the CharacterController is pushed forward and down. Speed grows with
 * pitch and acceleration and is reset below maxSpeed, while gravity keeps rising. "Env" or
 * "Finish" hits set gameOver or gameWin, which OnGUI passes to UserInterface as the end menu;
 * getInput then returns zero and stops rotation.
 */
using System;
using UnityEngine;

	
public class Player : MonoBehaviour {
	private Transform me;
	private CharacterController charCont;
	
	public float speed = 5;
	public float maxSpeed = 50;
	public float acceleration = 0.5f;
	
	public Vector3 accelDefaultPosition = Vector3.zero;
	
	public float gravity = 5;
	public float gravAcc = 0.15f;
	
	public float angleCheck = -0.4f;
	
	public float accelorometerError = 0.6f;
	
	private float timerDuration = 2;
	private float maxAngle = 20;
	private bool canRotate = true;
	
	public bool canCameraMove = false;
	public bool canCameraShake = false;
	
	public float cameraMaxDistance;
	public float cameraMinDistance;
	
	public float minSpeed;
	
	
	private Vector3 moveDirection = Vector3.zero;
	
	public int points = 0;
	
	private float timerValue = 0;
	private float curAngle = 0;
	
	private bool back = false;
	private bool isBackPlayed = false;
	private bool left = false;
	private bool isLeftPlayed = false;
	private bool right = false;
	private bool isRightPlayed = false;
	
	/// <summary>
	/// Set when speed falls below minSpeed with the nose up; nothing in this class clears it, and
	/// while set it blocks scoring and triggers the spinning drop.
	/// </summary>
	private bool isStalled = false;
	
	private bool isPositionCorrect = false;
	
	public bool gameOver = false;
	public bool gameWin = false;
	
	private bool isParaPlayed = false;
	
	public Animation an;
	private SmoothFollow cam;
	
	private bool windEnabled = false;
	private float windTimerValue = 0;
	private float windTimerDelay = 2;
	
	public GUISkin guiSkin;
	
	public string scoreRu;
	public string scoreEn;
	private string score;
	
	private float cl;
	private float prevx;
	
	void Start () {
		charCont = GetComponent<CharacterController> ();
		cam = Camera.mainCamera.GetComponent<SmoothFollow>();
		
		moveDirection = Vector3.zero;
		
		for(int i = 0; i < transform.childCount; i++){
			if(transform.GetChild(i).name == "model"){
				me = transform.GetChild(i);
				// Uses the first grandchild of the child named "model"; the "jump" animation
				// started here gates all flight logic in Update.
				an = me.GetChild(0).GetChild(0).animation;
				an.Play("jump");
			}
		}
		
		UserInterface.instance.isCalibrationWindowActive = true;
		
		accelDefaultPosition = new Vector3(accelorometerError, 0, 0);
		
		if(Application.systemLanguage.Equals(SystemLanguage.Russian)){
			score = scoreRu;
		}
		else{
			score = scoreEn;
		}
		
	}

	void Update(){
		// Plays "Wind" at most every windTimerDelay seconds while windEnabled; the timer also runs
		// while wind is off, so the clip can fire on the very frame wind turns on.
		if(windEnabled && windTimerValue > windTimerDelay){
			windTimerValue = 0;
			SoundPlayer.PlaySound("Wind");
		}
		windTimerValue += Time.deltaTime;
		if(an.IsPlaying("para")){
			isParaPlayed = true;
		}
		if(!an.IsPlaying("jump")){	
			if(!isPositionCorrect){
				an.transform.parent.Rotate(new Vector3(61.93203f,189.9985f, 180f));
				me.localEulerAngles = new Vector3(30, 0, 0);
				an.transform.parent.position = an.transform.parent.parent.position;
				cam.distance = 3;
				cam.height = 6;
				isPositionCorrect = true;
				SoundPlayer.PlaySound("Yay2");
			}
			
			if(UserInterface.instance.isEndGameMenuActive){
				if(!isParaPlayed){
				GameObject.Find("sky").transform.parent.DetachChildren();
					an.Play("para");
				
				}
			}
			else{
				
				if(left){
					isRightPlayed = false;
					if(!isLeftPlayed){
						isLeftPlayed = true;
					}
				}
				else if(right){
					isLeftPlayed = false;
					if(!isRightPlayed){
						isRightPlayed = true;
					}
				}
				if(back){
					if(canCameraMove){
						if(cam.distance < cameraMaxDistance)
							cam.distance += Time.deltaTime;
						else cam.distance = cameraMaxDistance;
					}
										
					isBackPlayed = true;
				}
				else{
					isBackPlayed = false;
					an.CrossFade("fly");
					if(canCameraMove){
						if(cam.distance > cameraMinDistance)
							cam.distance -= Time.deltaTime;
						else cam.distance = cameraMinDistance;
					}
					
				}
			}
			
			RaycastHit hit;
			
		    // With nothing below, hit.distance stays 0 and nothing scores.
		    bool below = Physics.Raycast(me.position, Vector3.down, out hit);
			
			if(!UserInterface.instance.isEndGameMenuActive && !UserInterface.instance.isGameMenuActive && !isStalled){
				if(below && hit.distance < 30){
					// Points scale inversely with height: at 5 units (int)(1/5*500) is 100, and
					// dividing by 10 gives 10 points this frame; at 25 units it gives 2.
					points+=(int)(1/hit.distance * 500)/10;
					windEnabled = true;
					if(canCameraShake){
						Handheld.Vibrate();
						Camera.main.fov += UnityEngine.Random.Range(-0.5f, 0.5f);
					}
					
				}
				else windEnabled = false;
			}
			else{
				windEnabled = false;
				gravity += 5*Time.deltaTime;
			}
			
			if(float.IsInfinity(acceleration)){
				acceleration = 0;
				speed = 0;
				
			}
			Vector3 input = getInput();
			if(canRotate){
				
					float roll = 0;
					float pitch = 0;
					// Roll between 45 and 315 degrees: with no steering input (input.y within
					// ±0.1) it eases back toward level at 45 degrees per second, and input is not
					// applied as roll.
					if(me.localEulerAngles.z >= 45 && me.localEulerAngles.z <= 315){
						if(me.localEulerAngles.z < 180){
							if(input.y > -0.1 && input.y < 0.1){
								
								me.localEulerAngles = me.localEulerAngles + new Vector3(0,0,-45 * Time.deltaTime);
							}
						}else{
							if(input.y > -0.1 && input.y < 0.1){
								me.localEulerAngles = me.localEulerAngles + new Vector3(0,0,45 * Time.deltaTime);
								
							}
						}
						
						
					}
					else {
						// Within 45 degrees of level, the roll side sets left or right, the
						// controller rises one unit per second along the root's up, and steering
						// is applied as negative roll.
						if(me.localEulerAngles.z < 180){
							right = false;
							left = true;
							if(input.y > -0.1 && input.y < 0.1){
								me.localEulerAngles = me.localEulerAngles + new Vector3(0,0,-45 * Time.deltaTime);
							}
						}else{
							left = false;
							right = true;
							if(input.y > -0.1 && input.y < 0.1){
								me.localEulerAngles = me.localEulerAngles + new Vector3(0,0,45 * Time.deltaTime);
							}
						}
						
						
						charCont.Move(transform.up * Time.deltaTime);
						roll = -input.y;
					}
				
				
					// Pitch from 45 to 275 degrees is pushed back toward level by one degree per
					// frame, and input pitch is ignored.
					if(me.localEulerAngles.x >= 45 && me.localEulerAngles.x <= 275){
						
						if(me.localEulerAngles.x < 180){
							me.localEulerAngles = new Vector3(me.localEulerAngles.x -1, me.localEulerAngles.y, me.localEulerAngles.z);
						}
						else{
							me.localEulerAngles = new Vector3(me.localEulerAngles.x +1, me.localEulerAngles.y, me.localEulerAngles.z);
						}
						
					}
					else {
						pitch = input.x;
					}
					{
						// Nose down adds x/3 per second to speed, e.g. 30 degrees adds 10; nose up
						// adds (x - 340)/7, e.g. 320 gives about -2.9 and 350 about +1.4.
						if(me.localEulerAngles.x < 180){
							back = false;
							if(cam.height < 6)cam.height += 1.5f * Time.deltaTime;
							speed += me.localEulerAngles.x/3 * Time.deltaTime;
						}
						else{
							back = true;
							if(cam.height > 2.3f)cam.height -= 1 * Time.deltaTime;
							speed += (me.localEulerAngles.x - 360 + 20)/7 * Time.deltaTime;
							if(speed < minSpeed) isStalled = true;
						}
					    if(Time.timeScale>0){
						me.localEulerAngles = me.localEulerAngles + new Vector3(pitch,input.y,roll);
					    }
					}
			}
		
			if(!charCont.isGrounded){
				// A stall detaches the camera follow, spins the model about its up axis and drops
				// it at half maxSpeed.
				if(isStalled){
					Camera.main.transform.LookAt(me);
					cam.target = null;
					an["shit"].speed = 3;
					an.Play("shit");
					
					speed = maxSpeed/2;
					me.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
					charCont.Move(Vector3.down * speed * Time.deltaTime);
				}
				else{
					// Normal flight stacks four moves per frame: gravity down, speed forward, 45%
					// of speed down and 20% of speed along the model's down.
					charCont.Move(Vector3.down * gravity * Time.deltaTime);
					
					charCont.Move(me.forward * speed * Time.deltaTime);
					charCont.Move(Vector3.down * speed * 0.45f * Time.deltaTime);
					
					charCont.Move(me.up * -1 * speed * 0.2f * Time.deltaTime);
				}
			}
			
		}
		
		// Runs even during the jump; on reaching maxSpeed, speed is set to maxSpeed - 1, e.g. 49
		// with the default 50.
		if(speed < maxSpeed){
		speed += Time.deltaTime * acceleration;
		}
		else{
			
			speed = maxSpeed-1;
			
		}
		
		RaycastHit hitUp;
		
		Physics.Raycast(me.position, Vector3.up, out hitUp);
		if(hitUp.collider != null){
			
		}
		
		gravity += Time.deltaTime * gravAcc;
		
		
	}
	void OnGUI(){
		
		GUI.skin = guiSkin;
		guiSkin.label.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(10,10,200,40), score + ": " + points.ToString());
		GUI.Label(new Rect(10,40,200,40), (int)(speed * 2.5)+" mph");
		
		if(gameOver){
			UserInterface.instance.isEndGameMenuActive = true;
		}
		if(gameWin){
			UserInterface.instance.isEndGameMenuActive = true;
		}
	}

	void OnControllerColliderHit(ControllerColliderHit hit){
		if(hit.gameObject.tag == "Env"){
			gameOver = true;
		}
		if(hit.gameObject.tag == "Finish"){
			gameWin = true;
		}
	}
	void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag == "Env"){
			gameOver = true;
		}
		if(hit.gameObject.tag == "Finish"){
			gameWin = true;
		}
	}
	
	Vector3 getInput(){
		Vector3 input = Vector3.zero;
		if(!UserInterface.instance.isEndGameMenuActive){
			input = new Vector3(Input.GetAxis("Vertical"), Input.GetAxis("Horizontal"), 0);
			Debug.Log(Input.acceleration);
				// Tilt x and y are swapped and negated, subtracted from the baseline and doubled;
				// e.g. zero tilt with the 0.6 baseline yields a pitch input of 1.2 added to the
				// keyboard axis.
				input += (accelDefaultPosition - new Vector3(-Input.acceleration.y,-Input.acceleration.x, 0)) * 2f;
		}
		else{
			
			{
				// With the end menu up, rotation is switched off, and the second child of
				// "!letunsa" is activated and plays "para" once.
				canRotate = false;
				for(int i = 0; i < me.childCount; i++){
					if(me.GetChild(i).name == "!letunsa"){
						
						me.GetChild(i).GetChild(1).gameObject.SetActive(true);
						if(!isParaPlayed){
							me.GetChild(i).GetChild(1).animation.Play("para");
							isParaPlayed = true;
							
						}
					}
					Camera.mainCamera.GetComponent<SmoothFollow>().target = null;
				}
				
			}
		}
		return input;
	}
}
