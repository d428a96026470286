/*
 * Runs the main menu with immediate-mode GUI. Start loads textures from Resources and slides four
 * buttons in with LeanTween. OnGUI draws whichever layers the flags select, and Update handles
 * Escape and advances the loading bar. The play and help buttons both start showLoading, which
 * after a two-second activity indicator either opens the help image or shows the loading screen
 * and loads the gameplay scene. The flags istexQuit, istexHelpBG, showHelp, showInfo and
 * showLoadingScreen are shared across these methods, so each draw branch depends on flags set
 * elsewhere.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour
{

	/// <summary>
	/// Loaded by name in Start; if a resource is missing, the as-cast leaves the field null.
	/// </summary>
	Texture  texTitle,texPlay,texApp,texShare,texHelp,texMenuBG,texHelpBG,texInfo,texInfoBG,texQuit,texYes,texNo,texLoading;
	public Texture infoBG;
	public Texture gameSoldier;
	public Texture gameSilly;
	public Texture gameZombie;
	public GUISkin guiSkin;
 	/// <summary>
 	/// While true, the info panel covers the menu, the menu buttons are hidden and Escape is
 	/// ignored.
 	/// </summary>
 	public bool   showInfo;
 	public bool   showHelp;
	/// <summary>
	/// Set by showLoading; while true, Update grows progress and OnGUI draws the loading splash.
	/// </summary>
	public bool   showLoadingScreen;
	/// <summary>
	/// True while the help image shows; set only by showLoading after the help button, cleared by
	/// Escape.
	/// </summary>
	bool   istexHelpBG;
	/// <summary>
	/// Toggled by Escape to show the quit confirmation; the No button clears it.
	/// </summary>
	bool   istexQuit;
	public AudioClip buttonClickSound;
	public float progress; 		//increments to turn on textures 
	public Texture2D progressBarEmpty; 		// empty progress bar
	public Texture2D progressBarFull; 		// full progress bar
	
	
	
	void Start () 
	{ 
		print("PlayerPrefs: "+PlayerPrefs.GetInt("levelCounter"));
		PlayerPrefs.SetInt("bestScore" , PlayerPrefs.GetInt("bestScore" ));
		PlayerPrefs.Save();
		// Reset so the menu opens on the plain screen with an empty bar each time Start runs.
		progress      = 0;
		showHelp  	  = false; 
		istexHelpBG   = false; 
		istexQuit     = false; 
		showLoadingScreen = false;
		texTitle      = Resources.Load("gameTitle" ,typeof(Texture)) as Texture;
		texPlay       = Resources.Load("texPlay"   ,typeof(Texture)) as Texture;
		texApp        = Resources.Load("texApp"    ,typeof(Texture)) as Texture;
		texShare      = Resources.Load("texShare"  ,typeof(Texture)) as Texture;
		texHelp       = Resources.Load("texHelp"   ,typeof(Texture)) as Texture;
		texMenuBG     = Resources.Load("texMenuBG" ,typeof(Texture)) as Texture;
		texHelpBG     = Resources.Load("helpScreen",typeof(Texture)) as Texture; 
		texInfo       = Resources.Load("info"      ,typeof(Texture)) as Texture;
		texInfoBG     = Resources.Load("infoBG"	   ,typeof(Texture)) as Texture;
		texQuit       = Resources.Load("texQuit"   ,typeof(Texture)) as Texture;
		texYes        = Resources.Load("texYes"    ,typeof(Texture)) as Texture;										
		texNo        = Resources.Load("texNo"    ,typeof(Texture)) as Texture;
		texLoading = Resources.Load ("loadingSplash" ,typeof(Texture)) as Texture;
		
		// Each button is 15% of the width and 10% of the height, stacked in steps of 12.5% of the
		// height, starting at x 0 or at x Screen.width so that the buttons come in from
		// alternating sides.
		playButton = new LTRect(Screen.width*0,Screen.height*0.25f ,Screen.width*0.15f,Screen.height*0.1f);
		helpButton = new LTRect(Screen.width*1,Screen.height*0.375f,Screen.width*0.15f,Screen.height*0.1f);
		shareButton = new LTRect(Screen.width*0,Screen.height*0.50f ,Screen.width*0.15f,Screen.height*0.1f);
		moreappsButton = new LTRect(Screen.width*1,Screen.height*0.625f,Screen.width*0.15f,Screen.height*0.1f);
		
		
				// Over one second each button eases to 45% of the width, keeping its y; on a
				// 1920-pixel-wide screen play slides from 0 to 864 and help from 1920 to 864.
				LeanTween.move(playButton,new Vector2(Screen.width*0.45f,playButton.rect.y),1,new object[]{"ease",LeanTweenType.easeOutQuad});
		
		LeanTween.move(helpButton,new Vector2(Screen.width*0.45f,helpButton.rect.y),1,new object[]{"ease",LeanTweenType.easeOutQuad});

		LeanTween.move(shareButton,new Vector2(Screen.width*0.45f,shareButton.rect.y),1,new object[]{"ease",LeanTweenType.easeOutQuad});

		LeanTween.move(moreappsButton,new Vector2(Screen.width*0.45f,moreappsButton.rect.y),1,new object[]{"ease",LeanTweenType.easeOutQuad});

	 }
	
	
	void Update()
	{
		
		// Escape on the plain menu toggles the quit dialog; the next check closes the help image
		// instead. Both cannot pass in one frame because this branch leaves istexHelpBG unchanged.
		if ( Input.GetKeyUp( KeyCode.Escape) && !istexHelpBG && !showInfo )
		{
			showHelp = false;
			istexQuit = !istexQuit;
		}
		if ( Input.GetKeyUp( KeyCode.Escape) && istexHelpBG && !showInfo )
		{
			showHelp = false;
			istexHelpBG = false;
		}
		
		if(showLoadingScreen)
		{
			// Per-frame step, so fill speed follows frame rate: at 60 frames per second the
			// ten-second wait in showLoading gives 600 frames and progress 0.6.
			progress +=0.001f;
		}
	}
	
	LTRect playButton , helpButton , shareButton ,moreappsButton;
	void OnGUI()
	{
		GUI.skin = guiSkin;
		// Font size follows screen height by integer division, e.g. 1080 / 15 = 72; this edits the
		// shared skin's styles every frame.
		guiSkin.customStyles[1].fontSize = Screen.height/15;
		guiSkin.customStyles[2].fontSize = Screen.height/15;
		 // Background, title and best score are drawn only when neither the quit dialog nor the
		 // help image is up.
		 if(!istexQuit && !istexHelpBG)
		{
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), texMenuBG);		
		GUI.DrawTexture (new Rect(Screen.width*0 ,Screen.height*0  ,Screen.width*0.4f ,Screen.height*0.35f   ), texTitle);
		GUI.Label(new Rect(Screen.width-Screen.width*0.165f ,Screen.height*0.065f  ,Screen.width*0.2f ,Screen.height*0.1f   ),"Best" ,guiSkin.customStyles[1]);
		GUI.Label(new Rect(Screen.width-Screen.width*0.14f ,Screen.height*0.14f  ,Screen.width*0.2f ,Screen.height*0.1f   ),string.Empty+PlayerPrefs.GetInt("bestScore"),guiSkin.customStyles[1]);
		if(showInfo)
			GUI.DrawTexture(new Rect(0 ,0 ,Screen.width,Screen.height   ), infoBG);
		
		// Height is used for both x and size, so the button is a square 15% of the screen height
		// in the top-left corner.
		if ( GUI.Button ( new Rect(Screen.height*0 ,Screen.height*0 ,Screen.height*0.15f  ,Screen.height*0.15f  ), texInfo,guiSkin.customStyles[0]))
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.cytalor.soldier.commando.sniper3d");
		}
		
		// Menu buttons are skipped while any overlay shows, so they cannot be clicked through it.
		if(!istexQuit && !istexHelpBG && !showInfo)
		{

			// Fades the button out and back in, then starts showLoading, which loads the game
			// unless showHelp is set.
			if(GUI.Button( playButton.rect , texPlay , guiSkin.customStyles[0] ) ){
				
							AudioSource.PlayClipAtPoint(buttonClickSound, transform.position);
				LeanTween.alpha(playButton,0,1).setEase(LeanTweenType.easeOutQuad).setEase(LeanTweenType.easeOutBounce);
				// The one-second delay starts the fade back in after the fade out ends.
				LeanTween.alpha(playButton,1,1).setEase(LeanTweenType.easeOutQuad).setDelay(1);
					StartCoroutine(showLoading());
}

			
			// showHelp is set before the coroutine starts, so it opens the help image rather than
			// loading the game.
			if ( GUI.Button ( helpButton.rect , texHelp , guiSkin.customStyles[0] ) )
			{
				
				AudioSource.PlayClipAtPoint(buttonClickSound, transform.position);
				showHelp = true;
				StartCoroutine(showLoading());
				LeanTween.alpha(helpButton,0,1).setEase(LeanTweenType.easeOutQuad).setEase(LeanTweenType.easeOutBounce);
				LeanTween.alpha(helpButton,1,1).setEase(LeanTweenType.easeOutQuad).setDelay(1);
			}

 
			if ( GUI.Button ( shareButton.rect , texShare , guiSkin.customStyles[0] ) )
			{
				
				AudioSource.PlayClipAtPoint(buttonClickSound, transform.position);
 			}
			
			if ( GUI.Button ( moreappsButton.rect , texApp , guiSkin.customStyles[0] ) )
			{
				
				AudioSource.PlayClipAtPoint(buttonClickSound, transform.position);
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGameStudio");
			}
			
		}
		
		
		// Quit dialog buttons are placed in height units: No at x 0.52h, Yes at x 0.92h.
		if(istexQuit && !istexHelpBG)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), texQuit);
			if ( GUI.Button ( new Rect(Screen.height*0.52f ,Screen.height*0.61f  ,Screen.height*0.25f  ,Screen.height*0.15f  ), texNo,guiSkin.customStyles[0]) )
			istexQuit = false;
			
			if ( GUI.Button ( new Rect(Screen.height*0.92f ,Screen.height*0.61f  ,Screen.height*0.25f  ,Screen.height*0.15f  ), texYes,guiSkin.customStyles[0]) )
			Application.Quit();
		}
		
		
		if(showLoadingScreen)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), texLoading);	
			
			 // The empty bar starts slightly left of and above the clip group (24.5% vs 25% of the
			 // width), so it frames the fill.
			 GUI.DrawTexture(new Rect(Screen.width*0.245f,Screen.height*0.744f,Screen.width*0.558f,Screen.height*0.216f), progressBarEmpty);  // Draws the empty progress bar
			 
				//Now the tricky bit. The Begin Group/End Group defines a smaller area where the 
				//progressBarFull gets drawn. The 'width' parameter is determined by the
				//'progress' variable mentioned above.

			//Starts the group. Everything inside this group will get clipped by the group            

			GUI.BeginGroup(new Rect(Screen.width*0.25f,Screen.height*0.75f,Screen.width*0.55f,Screen.height*0.2f));
			
				GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.75f,Screen.width*0.55f,Screen.height*0.2f), progressBarFull);

				// The inner group is Screen.width*progress wide and the outer group clips it to
				// 55% of the width, so the bar looks full once progress passes 0.55.
				GUI.BeginGroup(new Rect(0,0,Screen.width*progress,Screen.height*0.2f)); 
					
					//Draws the full progress bar  
					
			
					GUI.DrawTexture(new Rect(0,0,Screen.width * 0.55f , Screen.height *0.2f), progressBarFull);
				
				//Ends the inner group
				
				GUI.EndGroup();
			
			//Ends the outer rect
			GUI.EndGroup();
	
		}
		
		
		
		if(istexHelpBG)
		GUI.DrawTexture (new Rect(0 ,0 ,Screen.width,Screen.height  ), texHelpBG);

		if(showInfo)
		{
			
			GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.075f,Screen.width*0.6f,Screen.height*0.8f), texInfoBG);
			GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.3f  ,Screen.width*0.25f ,Screen.height*0.15f  ),"3D Soldier Sniper" ,guiSkin.customStyles[2]);
			GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.5f  ,Screen.width*0.25f ,Screen.height*0.15f  ),"3D Silly Suicider"  ,guiSkin.customStyles[2]);
			GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.7f  ,Screen.width*0.25f ,Screen.height*0.15f  ),"3D Zombie Sniper"  ,guiSkin.customStyles[2]);
			if ( GUI.Button ( new Rect(Screen.width*0.3f ,Screen.height*0.45f  ,Screen.width*0.15f ,Screen.height*0.15f ),gameSoldier,guiSkin.customStyles[0]) )
				Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.cytalor.cargo.crane.ship3d");
			if ( GUI.Button ( new Rect(Screen.width*0.3f ,Screen.height*0.65f  ,Screen.width*0.15f ,Screen.height*0.15f ),gameSilly,guiSkin.customStyles[0]) )
				Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.cytalor.rope.silly.suicider3d");
			if ( GUI.Button ( new Rect(Screen.width*0.3f ,Screen.height*0.25f  ,Screen.width*0.15f ,Screen.height*0.15f ),gameZombie,guiSkin.customStyles[0]) )
				Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.cytalor.zombie.sniper.shot3d");
		
		}
	}
	
	
	
	
	/// <summary>
	/// Shows the activity indicator for two seconds, then branches on showHelp. For help it shows
	/// the help image and stores a PlayerPrefs flag. Otherwise, if no load is running, it stores
	/// another flag, shows the loading screen for ten seconds and loads the gameplay scene. The
	/// showLoadingScreen check keeps a second play press from starting another load.
	/// </summary>
	IEnumerator showLoading()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(2);
		Handheld.StopActivityIndicator();
		if(showHelp)
		{
			istexHelpBG = true;
			PlayerPrefs.SetInt("ShowUnityAd",1);
			
		}
		else if(!showLoadingScreen)
		{
			PlayerPrefs.SetInt("ShowAdmob",1);
			showLoadingScreen = true;
			yield return new WaitForSeconds(10);
			UnityEngine.SceneManagement.SceneManager.LoadScene("SoldierSniper");
			yield return new WaitForSeconds(2);
			showLoadingScreen = false;
		}
		
	}
	
	
}
