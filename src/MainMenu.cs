/*
 * Draws the main menu with immediate-mode GUI: Awake sizes every button from the shorter screen
 * side and picks the play texture by system language, and OnGUI redraws each frame. While a level
 * loads it shows an animated loading label. Otherwise it shows either the play, quit and options
 * buttons or, when isOptionsWidowActive is set, music and sound toggles kept in UserInterface's
 * static flags. The banner is drawn last along the bottom edge.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public bool isOptionsWidowActive = false;	

	public float defaultButtonSizeX;
	public float defaultButtonSizeY;
	
	public float bannerSizeX;
	public float bannerSizeY;
	
	public GUISkin guiSkin;
	
	public Texture2D mainMenuBackground;
	public Texture2D playButton;
	public Texture2D closeButton;
	public Texture2D banner;
	public Texture2D musicButton;
	public Texture2D soundButton;
	public Texture2D backButton;
	public Texture2D optionsButton;
	public Texture2D musicOffButton;
	public Texture2D soundOffButton;
	private Texture2D currentMusicButton;
	private Texture2D currentSoundButton;
	
	private Rect bannerRect;
	private Rect fullScreen;
	
	//middle of a screen
	private Rect centerButton;
	
	private Rect centerLeftButton;
	private Rect centerRightButton;
	
	//top left and right corners of a screen
	private Rect leftTopButton;
	private Rect rightTopButton;
	
	public Texture2D PlayButtonRu;
	public Texture2D PlayButtonEn;
	private Texture2D currentPlayButton;
	
	private Rect playRect;
	
	private float timer;
	private string loading = ".";
	
	void Awake(){
		// Sizes come from the shorter side so buttons stay square in either orientation; e.g. at
		// 800x480 the side is 480, buttons are 60x60 and the banner is 75 high.
		int sizeOfBar = Mathf.Min(Screen.width, Screen.height);
		
		defaultButtonSizeX = sizeOfBar/8f;
		defaultButtonSizeY = sizeOfBar/8f;
		
		bannerSizeX = Screen.width;
		bannerSizeY = sizeOfBar * 50f/320f;
		
		fullScreen = new Rect(0, 0, Screen.width, Screen.height);
		
		centerButton = new Rect(Screen.width/2 - defaultButtonSizeX/2, Screen.height/2 - defaultButtonSizeY/2, defaultButtonSizeX, defaultButtonSizeY);
		
		// Side buttons sit one and a half button widths from the center button's left edge,
		// leaving half a button of gap on each side.
		centerLeftButton = new Rect(centerButton.x - defaultButtonSizeX * 1.5f, centerButton.y, defaultButtonSizeX, defaultButtonSizeY);
		centerRightButton = new Rect(centerButton.x + centerButton.width * 1.5f, centerButton.y, defaultButtonSizeX, defaultButtonSizeY);
		
		leftTopButton = new Rect(10, 10, defaultButtonSizeX, defaultButtonSizeY);
		rightTopButton = new Rect(Screen.width - defaultButtonSizeX, 10, defaultButtonSizeX, defaultButtonSizeY);
		
		bannerRect = new Rect(0, Screen.height - bannerSizeY, bannerSizeX, bannerSizeY);
		
		float sizeX = sizeOfBar/2f;
		float sizeY = sizeOfBar/8f;
		
		// The play button is half the short side wide, and its top sits 1.5 button heights above
		// the five-sixths height line.
		playRect = new Rect(Screen.width/2 - sizeX/2, Screen.height * 5f/6f - sizeY * 1.5f, sizeX, sizeY);
		
		if(Application.systemLanguage.Equals(SystemLanguage.Russian)){
			currentPlayButton = PlayButtonRu;
			
		}
		else{
			currentPlayButton = PlayButtonEn;
		}
		
		

	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		GUI.DrawTexture(fullScreen, mainMenuBackground);
		GUI.skin = guiSkin;
		
		
		
		if(Application.isLoadingLevel){
			// Adds a dot every half second, growing from one to four dots before wrapping back to
			// one.
			if (timer + 0.5f < Time.time){
				timer = Time.time;
				if (loading.Length <= 3){
					loading = loading + ".";
				}
				else{
					loading = ".";
				}
				
			}
			// This changes the skin's shared label style, so later labels drawn with this skin are
			// centered too.
			GUIStyle sl = guiSkin.label;
			sl.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height - bannerSizeY), "Loading" + loading, sl);
		}
		else if(!isOptionsWidowActive){
			if(GUI.Button(playRect, currentPlayButton, new GUIStyle())){
				Application.LoadLevel(1);	
			}
			if(GUI.Button(rightTopButton, closeButton, new GUIStyle())){
				Application.Quit();	
			}
			if(GUI.Button(leftTopButton, optionsButton, new GUIStyle())){
				isOptionsWidowActive = true;	
			}
		}
		else{
			// Textures are chosen again every frame from the static flags, so a toggle shows its
			// new state on the next repaint.
			if(UserInterface.musicEnabled) currentMusicButton = musicButton;
			else currentMusicButton = musicOffButton;
			
			if(UserInterface.soundEnabled) currentSoundButton = soundButton;
			else currentSoundButton = soundOffButton;
			
			if(GUI.Button(centerLeftButton, currentMusicButton, new GUIStyle())){
				if(UserInterface.musicEnabled){
					
					UserInterface.musicEnabled = false;
					// Music is the main camera's audio source, so toggling it turns that component
					// on or off directly.
					Camera.mainCamera.audio.enabled = false;
				}
				else{
					UserInterface.musicEnabled = true;
					Camera.mainCamera.audio.enabled = true;
				}
			}

			if(GUI.Button(centerRightButton, currentSoundButton, new GUIStyle())){
				if(UserInterface.soundEnabled){
					UserInterface.soundEnabled = false;
				}
				else{
					UserInterface.soundEnabled = true;
				}
			}

			if(GUI.Button(rightTopButton, backButton, new GUIStyle())){
				isOptionsWidowActive = false;	
			}
		}
		
		GUI.DrawTexture(bannerRect, banner, ScaleMode.StretchToFill);
	}
}
