/*
 * Holds in-game UI state behind a static instance set in Awake, which Player reads and writes,
 * plus static sound and music flags shared with the main menu. Awake lays out buttons from the
 * shorter screen side, applies the flags to the camera audio and the "_Audio" object, and picks
 * localized strings. While a level loads, OnGUI shows a loading label. Otherwise it draws the win
 * or game-over box from Player's flags, the pause menu or a pause button, and in every case the
 * bottom banner.
 */
using UnityEngine;

public class UserInterface : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake; Player first reads it in Start, which Unity runs after the scene's Awake
	/// calls.
	/// </summary>
	public static UserInterface instance;
	
	public bool isGameMenuActive = false;
	public bool isCalibrationWindowActive = false;
	public bool isEndGameMenuActive = false;
	
	/// <summary>
	/// Static, so the choice survives level loads between the main menu and the game.
	/// </summary>
	public static bool soundEnabled = true;
	public static bool musicEnabled = true;
	
	public float defaultButtonSizeX;
	public float defaultButtonSizeY;
	
	public float bannerSizeX;
	public float bannerSizeY;
	
	public Texture2D playButton;
	public Texture2D closeButton;
	public Texture2D pauseButton;
	public Texture2D menuButton;
	public Texture2D restartButton;
	public Texture2D banner;
	public Texture2D MusicOnButton;
	public Texture2D SoundOnButton;
	
	//middle of a screen
	private Rect centerButton;
	
	private Rect centerLeftButton;
	private Rect centerRightButton;
	
	//top left and right corners of a screen
	private Rect leftTopButton;
	private Rect rightTopButton;
	
	private Rect bannerRect;
	private Rect fullScreen;
	
	private Player pl;
	
	private bool isEndGameSoundPlayed = false;
	private bool isGameMenuMusicPlaying = false;
	
	public GUISkin guiSkin;
	
	public string gameOverRu;
	public string gameOverEn;
	private string gameOver;
	
	public string youWinRu;
	public string youWinEn;
	private string youWin;
	
	public string scoreRu;
	public string scoreEn;
	public string score;
	
	private float timer;
	private string loading = ".";
	
	void Awake(){
		
		instance = this;
		// Resets timeScale, which the pause and game-over menus set to 0, so a reloaded level
		// starts running.
		Time.timeScale = 1;
		
		int sizeOfBar = Mathf.Min(Screen.width, Screen.height);
		
		defaultButtonSizeX = sizeOfBar/8f;
		defaultButtonSizeY = sizeOfBar/8f;
		
		bannerSizeX = Screen.width;
		bannerSizeY = sizeOfBar * 50f/320f;
		
		fullScreen = new Rect(0, 0, Screen.width, Screen.height);
		
		centerButton = new Rect(Screen.width/2 - defaultButtonSizeX/2, Screen.height/2 - defaultButtonSizeY/2, defaultButtonSizeX, defaultButtonSizeY);
		
		
		
		centerLeftButton = new Rect(centerButton.x - defaultButtonSizeX * 1.5f, centerButton.y, defaultButtonSizeX, defaultButtonSizeY);
		centerRightButton = new Rect(centerButton.x + centerButton.width * 1.5f, centerButton.y, defaultButtonSizeX, defaultButtonSizeY);
		
		leftTopButton = new Rect(10, 10, defaultButtonSizeX, defaultButtonSizeY);
		rightTopButton = new Rect(Screen.width - defaultButtonSizeX, 10, defaultButtonSizeX, defaultButtonSizeY);
		
		bannerRect = new Rect(Screen.width/2 - bannerSizeX/2, Screen.height - bannerSizeY, bannerSizeX, bannerSizeY);
		
		// Requires an object tagged "Player" that carries a Player component at Awake.
		pl = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		
		if(!musicEnabled) {
			Camera.mainCamera.audio.enabled = false;
		}
		if(!soundEnabled){
			Destroy(GameObject.Find("_Audio"));
		}
		if(Application.systemLanguage.Equals(SystemLanguage.Russian)){
			gameOver = gameOverRu;
			youWin = youWinRu;
			score = scoreRu;
		}
		else{
			gameOver = gameOverEn;
			youWin = youWinEn;
			score = scoreEn;
		}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void OnGUI(){
		GUI.skin = guiSkin;
		// The calibration flag that Player raises in Start is cleared on the first GUI pass.
		if(isCalibrationWindowActive){
				isCalibrationWindowActive = false;
		}
		
		if(Application.isLoadingLevel){
			if (timer + 0.5f < Time.time){
				timer = Time.time;
				if (loading.Length <= 3){
					loading = loading + ".";
				}
				else{
					loading = ".";
				}
				
			}
			GUIStyle sl = guiSkin.label;
			sl.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height - bannerSizeY), "Loading" + loading, sl);
		}
		else{
		// The K key forces the end menu; if neither gameWin nor gameOver is set, no box is drawn
		// and the pause button is hidden.
		if(Input.GetKey(KeyCode.K)){
			isEndGameMenuActive = true;
		}
		
		if(isEndGameMenuActive){
			
			// gameWin is checked first, so if both flags are set, the win box is shown.
			if(pl.gameWin){
				GUI.Box(new Rect(Screen.width/2 - Screen.width * 0.7f/2,Screen.height/8,Screen.width * 0.7f, Screen.height/6), youWin + "\n" + score + ": " + pl.points);
				
				if(GUI.Button(centerLeftButton, menuButton, new GUIStyle())){
					Application.LoadLevel(0);
					Time.timeScale = 1;
					
				}
				if(GUI.Button(centerButton, restartButton, new GUIStyle())){
					Application.LoadLevel(1);	
				}
				// The flag stops the end clips from replaying on every GUI event.
				if(!isEndGameSoundPlayed){
					SoundPlayer.PlaySound("Shute");
					SoundPlayer.PlaySound("Yay1");
					isEndGameSoundPlayed = true;
				}
			}
			else if(pl.gameOver){
				// Game over freezes time, unlike a win, so Player's deltaTime-scaled movement
				// stops behind the box.
				Time.timeScale = 0;
				GUI.Box(new Rect(Screen.width/2 - Screen.width * 0.7f/2,Screen.height/8,Screen.width * 0.7f, Screen.height/6), gameOver + "\n" + score + ": " + pl.points);
			
					if(GUI.Button(centerLeftButton, menuButton, new GUIStyle())){
						Application.LoadLevel(0);
						
					}
					if(GUI.Button(centerButton, restartButton, new GUIStyle())){
						
						Application.LoadLevel(1);	
					}
				if(!isEndGameSoundPlayed){
					SoundPlayer.PlaySound("Bad1");
					isEndGameSoundPlayed = true;
				}
					
			}
		}
		if(isGameMenuActive){
			Time.timeScale = 0;
			
					if(GUI.Button(centerLeftButton, menuButton, new GUIStyle())){
						Application.LoadLevel(0);
						
					}
					if(GUI.Button(centerButton, restartButton, new GUIStyle())){
						
						Application.LoadLevel(1);	
					}
					// Resume is the only button here that restores timeScale itself; the other two
					// rely on the next level's Awake.
					if(GUI.Button(centerRightButton, playButton, new GUIStyle())){
						
						 Time.timeScale = 1;
						isGameMenuActive = false;	
					}
		}
		if(!isEndGameMenuActive && !isGameMenuActive){
			
			if(GUI.Button(rightTopButton, pauseButton, new GUIStyle())){
				isGameMenuActive = true;
			}
			
		}
		
		}
		GUI.DrawTexture(bannerRect, banner, ScaleMode.StretchToFill);
	}
}
