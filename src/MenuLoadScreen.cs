/*
 * Runs a loading screen: it fades in, starts an additive async load of the scene named under the
 * PlayerPrefs key "LoadScene", then fades its own graphics out and destroys thisScene once
 * Globals.levelLoaded turns true. Each frame Update picks a fade amount for the current state and
 * calls FadePanel, which moves degTick from degStart down toward degEnd, turns it into an alpha
 * through a sine, and switches to STOP once degTick drops below degEnd.
 */
using UnityEngine;

public class MenuLoadScreen : MonoBehaviour {

	public enum FadeScreen{
	
	IN,
	OUT,
	STOP,
	INTRO,
	OUTRO}

	public FadeScreen fadeScreen = FadeScreen.STOP;
	
	public GameObject thisScene;
	
	/// <summary>
	/// Going from 270 down to 90 degrees takes the eased value sine from 0 up to 1.
	/// </summary>
	public float 
	degTick,
	radians,
	sine,
	degStart = 270,
	degEnd = 90,
	menuSpeed,
	fade = 0.3f;
	
	public UISlicedSprite 
	panelFade;
	
	public UITexture
	introGraphic,
	border1,
	border2;
	
	//*****************
	//Fade pos
	public Vector3
	fadePos;
	//*****************
	//Fade Time
	private float
	fadeTime;
	//*****************
	
	private bool
	fadeOutComplete,
	destroyThis;
	
	private bool
	startLoad;
	
	//****************
	//For the percentage
	public float
	loadPercent;
	
	public UILabel text1;
	public UILabel text2;
	
	public UITexture box;
	
	void  Start (){
		Resources.UnloadUnusedAssets();
		Application.targetFrameRate = -1;
		Time.timeScale = 1;
		Globals.fadeOutLoadScene = false;
		Globals.levelLoaded = false;
		outroStarted = false;
		
		
		// The stored z is kept; FadePanel sets x and y to zero every frame.
		fadePos = panelFade.transform.position;
		
		degTick = degStart;
		
		fadeScreen = FadeScreen.INTRO;
		

	}
	
	void  FadePanel ( float fadeAmount  ){
	
		fadePos.x = 0;
		fadePos.y = 0;
		
		panelFade.transform.position = fadePos;
		
		switch(fadeScreen){
			
			case FadeScreen.IN:
				panelFade.collider.enabled = true;
				panelFade.enabled = true;
				// At 60 fps with menuSpeed 10000, each frame's step is about 167 degrees: 270,
				// then 103, then below 90, so a fade lasts about three frames.
				if(degTick >= degEnd){
					radians = degTick * Mathf.Deg2Rad;
					sine = Mathf.Sin(radians) / 2 + 0.5f; 
					panelFade.alpha = sine * fadeAmount;
				}else{
					fadeScreen = FadeScreen.STOP;
					panelFade.alpha = fadeAmount;
				}	
				degTick -= Time.deltaTime * menuSpeed;
			break;
			
			case FadeScreen.OUT:
				if(degTick >= degEnd){
					radians = degTick * Mathf.Deg2Rad;
					sine = Mathf.Sin(radians) / 2 + 0.5f; 
					panelFade.alpha = fadeAmount - (sine * fadeAmount);
				}else{
					fadeScreen = FadeScreen.STOP;
					panelFade.collider.enabled = false;
					panelFade.enabled = false;
					panelFade.alpha = 0;
				}	
				degTick -= Time.deltaTime * menuSpeed;
			break;
			
			case FadeScreen.OUTRO:
				panelFade.collider.enabled = true;
				panelFade.enabled = true;
				if(degTick >= degEnd){
					radians = degTick * Mathf.Deg2Rad;
					sine = Mathf.Sin(radians) / 2 + 0.5f; 
					introGraphic.alpha = 1 - (sine * fadeAmount);
					border1.alpha = 1 - (sine * fadeAmount);
					border2.alpha = 1 - (sine * fadeAmount);
					text1.alpha = 1 - (sine * fadeAmount);
					// text2 and box are changed only when the active scene is named "LoadScene".
					if(Application.loadedLevelName == "LoadScene"){
						text2.alpha = 1 - (sine * fadeAmount);
					}
					if(Application.loadedLevelName == "LoadScene"){
						box.alpha = 1 - (sine * fadeAmount);
					}
					
				}else{
					destroyThis = true;
					fadeScreen = FadeScreen.STOP;
					
					introGraphic.alpha = 0;
					border1.alpha = 0;
					border2.alpha = 0;
					text1.alpha = 0;
					if(Application.loadedLevelName == "LoadScene"){
						text2.alpha = 0;
					}
					if(Application.loadedLevelName == "LoadScene"){
						box.alpha = 0;
					}
					
				}	
				degTick -= Time.deltaTime * menuSpeed;
			break;
			
			case FadeScreen.INTRO:
				panelFade.collider.enabled = true;
				panelFade.enabled = true;
				if(degTick >= degEnd){
					radians = degTick * Mathf.Deg2Rad;
					sine = Mathf.Sin(radians) / 2 + 0.5f; 
					// With fadeAmount 3, alpha is 1 at 270 degrees and 1 - 0.5 * 3 = -0.5 at 180
					// degrees.
					panelFade.alpha = 1 - (sine * fadeAmount);
				}else{
					// The STOP case reads this flag on a later frame.
					startLoad = true;
					fadeScreen = FadeScreen.STOP;
					panelFade.collider.enabled = false;
					panelFade.enabled = false;
					panelFade.alpha = 0;
				}	
				degTick -= Time.deltaTime * menuSpeed;
			break;
			
			case FadeScreen.STOP:
			// The flag is cleared first, so the load starts only once.
			if(startLoad){
				startLoad = false;
				Resources.UnloadUnusedAssets();
				Application.LoadLevelAdditiveAsync(PlayerPrefs.GetString("LoadScene"));
			}
			break;
		}
	}

	private bool
	outroStarted;

	void  Update (){
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		// destroyThis is set when the outro ends, so the object is destroyed on the next Update.
		if(destroyThis)
			Destroy(thisScene);
		//*************************
		//REFRESH 
		if(Time.timeScale != 1){
			menuSpeed = 10000;
		}
		if(Time.timeScale == 1){
			menuSpeed = 10000;
		}
		//***************************
		//Outro
		if(Globals.levelLoaded && outroStarted == false){
			Globals.DebuggerLog("()()()()() FADE OUT LOADSCENE ()()()()()");
			fadeScreen = FadeScreen.OUTRO;
			outroStarted = true;
			degTick = degStart;
		}
		
		
		// The in and out fades use 0.3, the intro and outro use 3, and STOP uses 0.
		switch(fadeScreen){
		
		case FadeScreen.STOP:
			FadePanel(0);
		break;
		
		case FadeScreen.IN:
			FadePanel(0.3f);
		break;
		
		case FadeScreen.OUT:
			FadePanel(0.3f);
		break;
		
		case FadeScreen.INTRO:
			FadePanel(3);
		break;
		
		case FadeScreen.OUTRO:
			FadePanel(3);
		break;
		
		}
		
	}
}
