/*
 * Runs a wave-based shooting round. Each frame Update drains playerPower while living enemies are
 * in range, moves through five enemy groups in strict order, and ends the round when power runs
 * out. OnGUI draws the HUD and handles weapon switching, the scope, firing, pausing and the
 * game-over screen. A shot raycasts from near the screen centre and maps the collider's tag to a
 * slot in the flat enemyPower array; chkPower then takes a point from that slot, scores kills and
 * marks a group cleared. The shared hit field carries the raycast result into chkPower, and a
 * timer started by an enemy's first shot makes generateRandom flash a blood splash every two
 * seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

[System.Serializable]

public class GamePlay : MonoBehaviour {
	
	public GameObject character,enemyDie,enemies;
	public GameObject sniperGun;
	public GameObject handGun,handGunFireEffect;
	
	/// <summary>
	/// Scene objects for each group: group n uses n entries, and all of them are activated together
	/// the first time that group's Enemy method runs.
	/// </summary>
	public GameObject[]  wayPoint1;
	public GameObject[]  wayPoint2;
	public GameObject[]  wayPoint3;
	public GameObject[]  wayPoint4;
	public GameObject[]  wayPoint5;
		
	/// <summary>
	/// Hit points of all 15 enemies in one flat array. Group 1 uses slot 0, group 2 slots 1–2,
	/// group 3 slots 3–5, group 4 slots 6–9 and group 5 slots 10–14, so group n starts at n(n-1)/2.
	/// It needs at least 15 entries, and a slot at 0 counts as dead.
	/// </summary>
	public int[] enemyPower;

	/// <summary>
	/// Anchors that ResetEnemyFive copies back onto wayPoint5 entries 0–4 before the fifth group
	/// respawns; needs at least five entries.
	/// </summary>
	public GameObject[] wayPoint5Pos;

	/// <summary>
	/// Result of the latest raycast in checkSnipeHit or checkFireHit. chkPower reads its collider
	/// and point, so it only holds the right target straight after a successful Physics.Raycast.
	/// </summary>
	RaycastHit hit;
	
	public GUISkin guiSkin;
	
	/// <summary>
	/// Screen size is cached once in Awake, so the HUD rectangles built from it do not follow later
	/// resolution changes.
	/// </summary>
	float SW,SH;
	
	int jerkTime;
	
	/// <summary>
	/// Time.time after which Update sets isFire again, allowing at most one shot per second.
	/// </summary>
	float fireTime;

	/// <summary>
	/// Loop counter shared by both loops in ResetEnemyFive.
	/// </summary>
	int i;
	
	/// <summary>
	/// Player health out of 1000. Reset restores it, each firing enemy subtracts from it, and
	/// Update ends the round once it is 0 or below.
	/// </summary>
	public int playerPower = 1000;
	
	public int score;
	public int rand;
	/// <summary>
	/// Shots since the last reload for each weapon; once a counter is above 5, the next press
	/// reloads instead and sets it back to 0.
	/// </summary>
	public int counterReloadSniper,counterReloadGun;
	
	/// <summary>
	/// Seconds counted while timeCheckForGenRand is set; Update calls generateRandom once this
	/// reaches 2, and generateRandom sets it back to 0.
	/// </summary>
	public float timer;
	
	int btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight;
	
	public float clockFGMaxWidth;
	/// <summary>
	/// Health percent used by the bar only while playerPower is still exactly 1000. After the first
	/// point of damage, OnGUI overwrites it with playerPower on a 0–1000 scale.
	/// </summary>
	public float currentHealth;

	public bool showSniperAim;
	public bool showSniper = true;
	public bool drawBlood;
	public bool timeCheckForGenRand;
	/// <summary>
	/// Set when a group spawns and cleared by that group's first firing enemy, so the blood timer
	/// starts only once per spawn.
	/// </summary>
	public bool istantiated;
	
	
	/// <summary>
	/// Firing flags named by group and enemy index; each one matters only while istantiated is
	/// still set.
	/// </summary>
	public bool isfiring10;
	public bool isfiring20;
	public bool isfiring21;
	public bool isfiring30;
	public bool isfiring31;
	public bool isfiring32;
	public bool isfiring40;
	public bool isfiring41;
	public bool isfiring42;
	public bool isfiring43;
	public bool isfiring50;
	public bool isfiring51;
	public bool isfiring52;
	public bool isfiring53;
	public bool isfiring54;

	/// <summary>
	/// istexFire picks the pressed or idle fire-button texture for the current GUI pass. A shot
	/// clears isFire, and Update sets it again after fireTime.
	/// </summary>
	bool istexFire = true,isHit,isFire = true;
	
	/// <summary>
	/// Static fields keep their values across SceneManager.LoadScene, which is why Reset clears
	/// both flags in Start.
	/// </summary>
	public static bool isGameOver;
	/// <summary>
	/// chkPower sets a flag once every enemy of that group is at 0. Update moves on to group n+1
	/// only when groups 1 to n are all cleared.
	/// </summary>
	bool isWPClear1, isWPClear2, isWPClear3, isWPClear4, isWPClear5; 
	public static bool isPause;
	
	/// <summary>
	/// Each flag spawns its group once: the Enemy method clears it after activating the objects,
	/// and only Start and ResetEnemyFive set one back to true.
	/// </summary>
	public bool generateWave1=true,generateWave2=true,generateWave3=true,generateWave4=true,generateWave5=true;
	
	/// <summary>
	/// loadResources in Awake replaces these inspector values.
	/// </summary>
	public Texture gunSniper;
	public Texture texSniper;
	public Texture texSnipe;	
	public Texture sniperScope;
	
	public Texture gunTT;
	public Texture texPointer;
	public Texture texFire;
	public Texture texFireSlctr;
	
	public Texture clockFG;
	public Texture clockBG;
	
	public Texture texPause;
	public Texture texMenu;
	public Texture texResume;
	public Texture texRestart;
	public Texture texBGPause;
	public Texture texBGGameOver;
	
	public Texture texBlood;
	
	/// <summary>
	/// Screen rectangles for the six blood-splash positions, kept as LTRect so that LeanTween can
	/// animate their alpha.
	/// </summary>
	LTRect texBloodPosition1;
	LTRect texBloodPosition2;
	LTRect texBloodPosition3;
	LTRect texBloodPosition4;
	LTRect texBloodPosition5;
	LTRect texBloodPosition6;

	public AudioClip sniperSound,gunSound,reloadSound;
	public AudioClip manHit;

	Rect rectFire;

	/// <summary>
	/// Stops the game-over ad flag from being written on every OnGUI call.
	/// </summary>
	bool showAdOnce;

	/// <summary>
	/// Unity calls Awake before Start, so the textures loaded here already exist when Start reads
	/// clockFG.width.
	/// </summary>
	void Awake(){
		SW = Screen.width;
		SH = Screen.height;
		// rectFire is in Input.mousePosition space, where y is measured from the bottom; it spans
		// 0.1 to 0.316 of the height. Measured from the top, that is 0.684 to 0.9, which covers
		// the fire button drawn at SH*0.7. For example, SH=1080 gives a hit zone 739–972 px down
		// and a button 756–972 px down.
		rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f);
		loadResources();
		showAdOnce = false;
	}

	/// <summary>
	/// Reset must run first to clear the static pause and game-over flags left by a previous scene.
	/// The health-bar sizes scale with height: SH=1080 gives a width of 358, a height of 46 and a
	/// 21 px margin after truncation.
	/// </summary>
	void Start () {
		Reset ();
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		counterReloadGun = 0;
		counterReloadSniper = 0;
		btnHealthWidth = (int)(SH * 0.332f);
		btnHealthHeight =(int) (SH * 0.043f);
		btnHealthX =(int) (SH * 0.02f);
		btnHealthY =(int) (SH * 0.02f);
			
		generateWave1 = true;
		generateWave2 = true;
		generateWave3 = true;
		generateWave4 = true;
		generateWave5 = true;
		
		showSniper = true;

		// No splash and no timer until an enemy of the first group fires.
		drawBlood = false;
		timeCheckForGenRand = false;
				
		//texBloodPositioner
		texBloodPosition1 = new LTRect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.25f, Screen.height*0.25f);
		// These rectangles and the one above are each a quarter of the screen in both directions;
		// generateRandom picks one by rand values 1 to 6.
		texBloodPosition2 = new LTRect(Screen.width*0.4f, Screen.height*0.2f, Screen.width*0.25f, Screen.height*0.25f);
		texBloodPosition3 = new LTRect(Screen.width*0.7f, Screen.height*0.3f, Screen.width*0.25f, Screen.height*0.25f);
		texBloodPosition4 = new LTRect(Screen.width*0.15f, Screen.height*0.7f, Screen.width*0.25f, Screen.height*0.25f);
		texBloodPosition5 = new LTRect(Screen.width*0.35f, Screen.height*0.6f, Screen.width*0.25f, Screen.height*0.25f);
		texBloodPosition6 = new LTRect(Screen.width*0.6f, Screen.height*0.7f, Screen.width*0.25f, Screen.height*0.25f);
							
	}
		
	/// <summary>
	/// The game-over check runs before any enemy logic. Each group method runs only when all
	/// earlier groups are cleared and the group still has a living enemy.
	/// </summary>
	void Update () {
		// While paused or over, the enemy root is disabled every frame; the Resume button in OnGUI
		// turns it back on.
		if(isGameOver || isPause){
			enemies.SetActive(false);
			return;	
		}
		if(playerPower <= 0){
			isGameOver = true;
			// GetInt returns 0 for a missing key, so any score above 0 is stored the first time.
			// This block runs on only one frame, because from the next frame on the early return
			// at the top takes over.
			if(PlayerPrefs.GetInt("bestScore") < score){
				PlayerPrefs.SetInt("bestScore",score);
				PlayerPrefs.Save();
			}	
		}
		if(Time.time > fireTime)
			isFire = true;

		// Group 1 runs until enemy 0 dies, and EnemyOne checks enemyPower[0] itself before letting
		// that enemy fire.
		if(!isWPClear1){
		
			EnemyOne();	
		}
		if(isWPClear1 && !isWPClear2)
			if(enemyPower[1]>0 || enemyPower[2] > 0)
				EnemyTwo();
			
		if(isWPClear1 && isWPClear2 && !isWPClear3)
			if(enemyPower[3]>0 || enemyPower[4] > 0 || enemyPower[5] > 0)
				EnemyThree();

		if(isWPClear1 && isWPClear2 && isWPClear3 && !isWPClear4)
			if(enemyPower[6]>0 || enemyPower[7] > 0 || enemyPower[8] > 0 || enemyPower[9] > 0)
				EnemyFour();
		

		// Once group 5 is cleared, ResetEnemyFive sets isWPClear5 back to false after 0.5 s, so
		// this branch runs again with the respawned enemies.
		if(isWPClear1 && isWPClear2 && isWPClear3 && isWPClear4 && !isWPClear5)
			if(enemyPower[10]>0 || enemyPower[11] > 0 || enemyPower[12] > 0 || enemyPower[13] > 0 || enemyPower[14] > 0)
				EnemyFive();
		
		// Only the timer's growth depends on timeCheckForGenRand; the 2-second test does not.
		if(timeCheckForGenRand)
			timer += Time.deltaTime;
		if(timer >= 2)
			generateRandom();

	}
	
	/// <summary>
	/// OnGUI runs for several events per frame, so the firing code below can be reached more than
	/// once per frame. The isFire/fireTime gate is what limits a held press to one shot per second.
	/// </summary>
	void OnGUI(){
		GUI.skin = guiSkin;
		// Font size follows screen height; for example, a height of 1080 gives 72.
		guiSkin.customStyles[0].fontSize = Screen.height/15;

		if (!isGameOver) {
			
			if (!isPause) {

				if (showSniper) {
					// The scope button flips showSniperAim.
					if (GUI.Button (new Rect (Screen.width * 0.06f, Screen.height - Screen.height * 0.5f, Screen.width * 0.15f, Screen.height * 0.15f), sniperScope, guiSkin.customStyles [0])) {
						if (!showSniperAim)
							showSniperAim = true;
						else
							showSniperAim = false;
					}
		
					// Scoped view hides both gun models, narrows the field of view from 60 to 25
					// and draws a full-screen scope overlay.
					if (showSniperAim) {
						handGun.SetActive (false);
						sniperGun.SetActive (false);
						Camera.main.fieldOfView = 25;
						GUI.DrawTexture (new Rect (0, 0, SW, SH), texSniper);
		
		
					} else {
						handGun.SetActive (false);
						sniperGun.SetActive (true);
						Camera.main.fieldOfView = 60;
						// The crosshair's centre lies at 0.4775 of the width and 0.49 of the
						// height from the top. That is close to the ray cast through viewport
						// point (0.48, 0.5) in the shot methods.
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, (Screen.height * 0.44f), Screen.width * 0.075f, Screen.height * 0.1f), texPointer);
					}
		
					if (showSniper) {
						// The weapon switch shows the other weapon's icon: the handgun icon while
						// the sniper is out, and the sniper icon otherwise. Pressing it flips
						// showSniper.
						if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height - Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.2f), gunTT, guiSkin.customStyles [0])) {
							if (showSniper)
								showSniper = false;
							else
								showSniper = true;
						}
					} else {
						if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height - Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.2f), gunSniper, guiSkin.customStyles [0])) {
							if (showSniper)
								showSniper = false;
							else
								showSniper = true;
						}
					}
		
					// Firing means holding a touch or the left button inside rectFire, and both
					// rectFire and mousePosition measure y from the bottom.
					if (rectFire.Contains(Input.mousePosition) && Input.GetMouseButton (0)) {
						istexFire = false;
						if (isFire) {
							isFire = false;
							fireTime = Time.time + 1;
		
							// Six shots raise the counter from 0 to 6. The seventh press sees 6 >
							// 5 and plays the reload, yet checkSnipeHit below still runs for that
							// press. The scope is dropped here, and WaitnReload restores it 2 s
							// later.
							if (counterReloadSniper > 5) {
								showSniperAim = false;
								StartCoroutine (WaitnReload ());
								counterReloadSniper = 0;
								sniperGun.GetComponent<Animation> ().Play ("SniperReload");
								AudioSource.PlayClipAtPoint (reloadSound, character.transform.position);
		
							} else {
								counterReloadSniper++;
								sniperGun.GetComponent<Animation> ().Play ("SniperFire");
							}
							checkSnipeHit ();
							// Recoil: turns this object by 1 degree around the x axis with a shake
							// ease over one second.
							LeanTween.rotateAround (gameObject, Vector3.right, 1, 1f).setEase (LeanTweenType.easeShake);
						}
					} else
						istexFire = true;
					
					// The pressed texture is drawn 5 px up and left and slightly larger. istexFire
					// is reset at once, so the pressed look lasts only while the press is held.
					if (!istexFire) {
						istexFire = true;
						GUI.DrawTexture (new Rect (SW - SH * 0.237f - 5, SH*0.7f - 5, SH * 0.215f, SH * 0.215f), texFire);
					}else
						GUI.DrawTexture (new Rect (SW - SH *	 0.237f, SH*0.7f, SH * 0.2f, SH * 0.2f), texFireSlctr);
		
				} else {		
					// Handgun mode hides the sniper, keeps the normal field of view and always
					// shows the crosshair.
					sniperGun.SetActive (false);
					handGun.SetActive (true);
					Camera.main.fieldOfView = 60;
					GUI.DrawTexture (new Rect (Screen.width * 0.44f, (Screen.height * 0.44f),Screen.width * 0.075f, Screen.height * 0.1f), texPointer);

					if (showSniper) {
						if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height - Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.2f), gunTT, guiSkin.customStyles [0])) {
							
							if (showSniper)
								showSniper = false;
							else
								showSniper = true;
						}
					} else {
						if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height - Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.2f), gunSniper, guiSkin.customStyles [0])) {
							
							if (showSniper)
								showSniper = false;
							else
								showSniper = true;
						}
					}
		
					if (rectFire.Contains(Input.mousePosition) && Input.GetMouseButton (0)) {
						istexFire = false;
						if (isFire) {
							isFire = false;
							fireTime = Time.time + 1;
							
							// Same count as the sniper, but the reload leaves the scope alone and
							// shows no muzzle flash; checkFireHit still runs on the reload press.
							if (counterReloadGun > 5) {
								counterReloadGun = 0;
								handGun.GetComponent<Animation> ().Play ("TTReload");
								AudioSource.PlayClipAtPoint (reloadSound, character.transform.position);
							
							} else {
								counterReloadGun++;
								StartCoroutine (showFireEffect ());
								handGun.GetComponent<Animation> ().Play ("TTFire");
							}
							
							checkFireHit ();
						}
					} else
						istexFire = true;
					
					if (!istexFire) {
						istexFire = true;
						GUI.DrawTexture (new Rect (SW - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.215f, SH * 0.215f), texFire);
					} else
						GUI.DrawTexture (new Rect (SW - SH * 0.237f, SH * 0.7f, SH * 0.2f, SH * 0.2f), texFireSlctr);
				}
	
				// drawBlood stays true until a group is cleared or group 5 resets. Splashes are
				// drawn as buttons with the custom style, and their click results are ignored.
				if (drawBlood) {
					if (rand == 1)
						GUI.Button (texBloodPosition1.rect, texBlood, guiSkin.customStyles [0]);
					if (rand == 2)
						GUI.Button (texBloodPosition2.rect, texBlood, guiSkin.customStyles [0]);
					if (rand == 3)
						GUI.Button (texBloodPosition3.rect, texBlood, guiSkin.customStyles [0]);
					if (rand == 4)
						GUI.Button (texBloodPosition4.rect, texBlood, guiSkin.customStyles [0]);
					if (rand == 5)
						GUI.Button (texBloodPosition5.rect, texBlood, guiSkin.customStyles [0]);
					if (rand == 6)
						GUI.Button (texBloodPosition6.rect, texBlood, guiSkin.customStyles [0]);
				}	
				
					
				// Escape pauses only during play; the key is polled from inside OnGUI here.
				if(Input.GetKeyUp(KeyCode.Escape))
				{
					isPause = true;
					print("escape");
					ShowAds();
				}
			}
			//Player Score
			GUI.Label(new Rect(Screen.width*0.48f,Screen.height*0.01f,Screen.width*0.15f,Screen.height*0.08f),string.Empty + score,guiSkin.customStyles[0]); 
			// Bar width: at full power currentHealth is 100 from Start, which gives
			// btnHealthWidth/1.23. Otherwise currentHealth takes playerPower on a 0–1000 scale, so
			// a width of 358 and power of 500 give 0.5*358/1.23 ≈ 145.5 px.
			float clockHealth;
			if(playerPower == 1000){
				clockHealth = (currentHealth/100)*btnHealthWidth/1.23f;
			}else{
				currentHealth = playerPower;
				clockHealth = (currentHealth/1000)*btnHealthWidth/1.23f;
			} 
			// With SH=1080 the foreground sits at x 63.7 and y 21 + 37.8 = 58.8, with height 46 -
			// 73.6 = -27.6. The background drawn next goes over it.
			GUI.DrawTexture (new Rect (SH*0.059f, btnHealthY + btnHealthY*1.8f, clockHealth, btnHealthHeight - btnHealthHeight*1.6f), clockFG);
			GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
		
			// The pause button sits outside the !isPause block, so it stays clickable while paused
			// and writes the ad flag again.
			if (GUI.Button (new Rect (SW - SH * 0.119f, SH * 0.02f, SH * 0.108f, SH * 0.108f), texPause, guiSkin.customStyles [0])) {
				isPause = true;
				
				ShowAds();
			}
		
			// Resume turns the enemy root back on after Update disabled it. Restart and Menu load
			// scenes by name, and the new scene's Start clears the static flags again through
			// Reset.
			if (isPause) {
				GUI.DrawTexture (new Rect (0, 0, SW, SH), texBGPause);
		
				if (GUI.Button (new Rect (SW * 0.45f, SH * 0.35f, SH * 0.223f, SH * 0.111f), texResume, guiSkin.customStyles [0])){
					enemies.SetActive(true);
					isPause = false;
				}
				if (GUI.Button (new Rect (SW * 0.45f, SH * 0.5f, SH * 0.223f, SH * 0.111f), texRestart, guiSkin.customStyles [0]))
					SceneManager.LoadScene ("SoldierSniper");
				if (GUI.Button (new Rect (SW * 0.45f, SH * 0.65f, SH * 0.223f, SH * 0.111f), texMenu, guiSkin.customStyles [0]))
					SceneManager.LoadScene ("Menu");
			}
		}
		if(isGameOver){
			// showAdOnce is reset only in Awake, so the ad flag is written once per scene load.
			if(!showAdOnce){
				ShowAds();
				showAdOnce = true;
			}
			
			GUI.DrawTexture (new Rect(0, 0, SW, SH),texBGGameOver);
			
			if(GUI.Button(new Rect(SW*0.35f,SH*0.44f,SH*0.223f,SH*0.111f),texRestart,guiSkin.customStyles[0]))
				SceneManager.LoadScene("SoldierSniper");
			if(GUI.Button(new Rect(SW*0.53f,SH*0.44f,SH*0.223f,SH*0.111f),texMenu,guiSkin.customStyles[0]))
				SceneManager.LoadScene("Menu");
		}
	}

	/// <summary>
	/// Spawns group 1 on the first call, then lets enemy 0 fire on each frame it is alive and
	/// within 9.25 units of this object. A firing frame truncates playerPower minus 3*deltaTime:
	/// 1000 - 0.048 = 999.952 becomes 999, so each firing frame costs at least one point. The first
	/// firing frame after a spawn starts the blood timer.
	/// </summary>
	public virtual void EnemyOne(){
		
		
		if(generateWave1){
			istantiated = true;
			wayPoint1[0].SetActive(true);
			generateWave1 = false;
		}
		if(enemyPower[0] > 0){
			if(Vector3.Distance(wayPoint1[0].transform.position,transform.position)<9.25f)
				{
					isfiring10 = true;
					wayPoint1[0].GetComponent<Animation>().Play("Fire");
					wayPoint1[0].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
			if(isfiring10){
				if(istantiated){
					timeCheckForGenRand = true;
					istantiated = false;
					isfiring10 = false;
				}
			}
	}
	
	//WayPoints
	public virtual void EnemyTwo(){
		if(generateWave2){
			istantiated = true;
			wayPoint2[0].SetActive(true);
			wayPoint2[1].SetActive(true);

			generateWave2 = false;
		}
		if(enemyPower[1] > 0){
			if(Vector3.Distance(wayPoint2[0].transform.position,transform.position)<9)
				{
					isfiring20 = true;
					wayPoint2[0].GetComponent<Animation>().Play("Fire");
					wayPoint2[0].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		
		if(enemyPower[2] > 0){
			if(Vector3.Distance(wayPoint2[1].transform.position,transform.position)<13)
				{
					isfiring21 = true;
					wayPoint2[1].GetComponent<Animation>().Play("Fire");
					wayPoint2[1].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		// Only the first flag checked while istantiated is set starts the timer; flags checked
		// afterwards stay true without further effect.
		if(isfiring20){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring20 = false;
			}
		}
		
		if(isfiring21){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring21 = false;
			}
		}

	}
	
	/// <summary>
	/// Group 3 uses ranges of 15 and 14 for slots 3 and 5.
	/// </summary>
	public virtual void EnemyThree(){
		if(generateWave3){
			istantiated = true;
			wayPoint3[0].SetActive(true);
			wayPoint3[1].SetActive(true);
			wayPoint3[2].SetActive(true);
			
			generateWave3 = false;
		}
		if(enemyPower[3] > 0){
			if(Vector3.Distance(wayPoint3[0].transform.position,transform.position)<15)
				{
					isfiring30 = true;
					wayPoint3[0].GetComponent<Animation>().Play("Fire");
					wayPoint3[0].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		
		// Slot 4 has no distance test, so this enemy fires and drains power on every frame it has
		// power left.
		if(enemyPower[4] > 0){
				isfiring31 = true;
				wayPoint3[1].GetComponent<Animation>().Play("Fire");
			wayPoint3[1].GetComponent<AudioSource>().enabled = true;
				playerPower = (int)(playerPower - Time.deltaTime*3f);
		}
		if(enemyPower[5] > 0){
			if(Vector3.Distance(wayPoint3[2].transform.position,transform.position)<14)
				{
					isfiring32 = true;
					wayPoint3[2].GetComponent<Animation>().Play("Fire");
					wayPoint3[2].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		
		if(isfiring30){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring30 = false;
			}
		}
		
		if(isfiring31){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring31 = false;
			}
		}
		if(isfiring32){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring32 = false;
			}
		}
	}
	
	/// <summary>
	/// Group 4 uses ranges of 9.25, 14 and 20 for slots 6–8, and slot 9 fires with no distance
	/// test.
	/// </summary>
	public virtual void EnemyFour(){
		if(generateWave4){
			istantiated = true;
			wayPoint4[0].SetActive(true);
			wayPoint4[1].SetActive(true);
			wayPoint4[2].SetActive(true);
			wayPoint4[3].SetActive(true);
			
			generateWave4 = false;
		}
		if(enemyPower[6] > 0){
			if(Vector3.Distance(wayPoint4[0].transform.position,transform.position)<9.25f)
				{
					isfiring40 = true;
					wayPoint4[0].GetComponent<Animation>().Play("Fire");
					wayPoint4[0].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		
		if(enemyPower[7] > 0){
			if(Vector3.Distance(wayPoint4[1].transform.position,transform.position)<14)
				{
					isfiring41 = true;
					wayPoint4[1].GetComponent<Animation>().Play("Fire");
					wayPoint4[1].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		if(enemyPower[8] > 0){
			if(Vector3.Distance(wayPoint4[2].transform.position,transform.position)<20)
				{
					isfiring42 = true;
					wayPoint4[2].GetComponent<Animation>().Play("Fire");
					wayPoint4[2].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		if(enemyPower[9] > 0){
				isfiring43 = true;
				wayPoint4[3].GetComponent<Animation>().Play("Fire");
			wayPoint4[3].GetComponent<AudioSource>().enabled = true;
				playerPower = (int)(playerPower - Time.deltaTime*3f);
		}
		
		
		if(isfiring40){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring40 = false;
			}
		}
		
		if(isfiring41){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring41 = false;
			}
		}
		if(isfiring42){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring42 = false;
			}
		}
		if(isfiring43){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring43 = false;
			}
		}
	}
	
	/// <summary>
	/// Group 5 uses ranges of 14, 15, 35, 12 and 9.25 for slots 10–14. These enemies are
	/// deactivated rather than destroyed, so the generateWave5 flag set by ResetEnemyFive
	/// reactivates the same five objects.
	/// </summary>
	public virtual void EnemyFive(){
		if(generateWave5){
			istantiated = true;
			wayPoint5[0].SetActive(true);
			wayPoint5[1].SetActive(true);
			wayPoint5[2].SetActive(true);
			wayPoint5[3].SetActive(true);
			wayPoint5[4].SetActive(true);
			
			generateWave5 = false;
		}
		if(enemyPower[10] > 0){
			if(Vector3.Distance(wayPoint5[0].transform.position,transform.position)<14)
				{
					isfiring50 = true;
					wayPoint5[0].GetComponent<Animation>().Play("Fire");
					wayPoint5[0].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		
		if(enemyPower[11] > 0){
			if(Vector3.Distance(wayPoint5[1].transform.position,transform.position)<15)
				{
					isfiring51 = true;
					wayPoint5[1].GetComponent<Animation>().Play("Fire");
					wayPoint5[1].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		if(enemyPower[12] > 0){
			if(Vector3.Distance(wayPoint5[2].transform.position,transform.position)<35)
				{
					isfiring52 = true;
					wayPoint5[2].GetComponent<Animation>().Play("Fire");
					wayPoint5[2].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		if(enemyPower[13] > 0){
			if(Vector3.Distance(wayPoint5[3].transform.position,transform.position)<12)
				{
					isfiring53 = true;
					wayPoint5[3].GetComponent<Animation>().Play("Fire");
					wayPoint5[3].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		if(enemyPower[14] > 0){
			if(Vector3.Distance(wayPoint5[4].transform.position,transform.position)<9.25f)
				{
					isfiring54 = true;
					wayPoint5[4].GetComponent<Animation>().Play("Fire");
					wayPoint5[4].GetComponent<AudioSource>().enabled = true;
					playerPower = (int)(playerPower - Time.deltaTime*3f);
				}
		}
		
		
		if(isfiring50){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring50 = false;
			}
		}
		
		if(isfiring51){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring51 = false;
			}
		}
		if(isfiring52){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring52 = false;
			}
		}
		
		if(isfiring53){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring53 = false;
			}
		}
		if(isfiring54){
			if(istantiated){
				timeCheckForGenRand = true;
				istantiated = false;
				isfiring54 = false;
			}
		}
	}
	
	/// <summary>
	/// Sniper shot: plays its sound, then casts a ray of unlimited range through viewport point
	/// (0.48, 0.5). Only a collider whose tag matches an enemy tag reaches chkPower, but any hit
	/// still moves the character.
	/// </summary>
	public virtual void checkSnipeHit(){

		AudioSource.PlayClipAtPoint (sniperSound, transform.position);

		Ray ray= Camera.main.ViewportPointToRay(new Vector3(0.48f,0.5f,0));
		if (Physics.Raycast(ray,out hit)){
				
			Debug.DrawLine(transform.position,transform.position + new Vector3(0,0,transform.position.z+5),Color.red);
			// (int)(Time.time + 1) equals floor(Time.time) + 1, which is always above a
			// non-negative Time.time (3.7 gives 4). So every raycast hit raises the character by
			// 0.01 units.
			jerkTime = (int)(Time.time + 1);
			//Jerk Camera
			if(jerkTime > Time.time){
					character.transform.position = new Vector3(character.transform.position.x,character.transform.position.y + 0.010f,character.transform.position.z);
			}
			// Tag EnemyNM maps to slot N(N-1)/2 + M; for example, Enemy43 maps to 6 + 3 = 9. A
			// collider has one tag, so at most one of these tests matches.
			if(hit.collider.tag== "Enemy10"){
				chkPower(0);
			}
			
			if(hit.collider.tag== "Enemy20"){
				chkPower(1);
			}
			if(hit.collider.tag== "Enemy21"){
				chkPower(2);
			}
			
			if(hit.collider.tag== "Enemy30"){
				chkPower(3);
				
			}
			
			if(hit.collider.tag== "Enemy31"){
				chkPower(4);
				
			}
			
			if(hit.collider.tag== "Enemy32"){
				chkPower(5);
				
			}
			
			if(hit.collider.tag== "Enemy40"){
				chkPower(6);
			}
			
			if(hit.collider.tag== "Enemy41"){
				chkPower(7);
				
			}
			
			if(hit.collider.tag== "Enemy42"){
				chkPower(8);
			}
			
			if(hit.collider.tag== "Enemy43"){
				chkPower(9);
				
			}
			
			if(hit.collider.tag== "Enemy50"){
				chkPower(10);
			}
			
			if(hit.collider.tag== "Enemy51"){
				chkPower(11);
				
			}
			
			if(hit.collider.tag== "Enemy52"){
				chkPower(12);
				
			}
			
			if(hit.collider.tag== "Enemy53"){
				chkPower(13);
				
			}
			
			if(hit.collider.tag== "Enemy54"){
				chkPower(14);
				
			}
		}
	}

	/// <summary>
	/// Handgun shot with the same tag mapping as checkSnipeHit, except the ray stops at 20 units,
	/// so enemies farther away cannot be hit.
	/// </summary>
	public virtual void checkFireHit(){
		
		AudioSource.PlayClipAtPoint (gunSound, transform.position);

		Ray ray= Camera.main.ViewportPointToRay(new Vector3(0.48f,0.5f,0));
		if (Physics.Raycast(ray,out hit,20)){
				
			Debug.DrawLine(transform.position,transform.position + new Vector3(0,0,transform.position.z+5),Color.red);
			
			jerkTime = (int)(Time.time + 1);
			//Jerk Camera
			if(jerkTime > Time.time){
				character.transform.position = new Vector3(character.transform.position.x,character.transform.position.y + 0.010f,character.transform.position.z);
			}
			
			if(hit.collider.tag== "Enemy10"){
				chkPower(0);
			}
			
			if(hit.collider.tag== "Enemy20"){
				chkPower(1);
			}
			if(hit.collider.tag== "Enemy21"){
				chkPower(2);
			}
			
			if(hit.collider.tag== "Enemy30"){
				chkPower(3);
				
			}
			
			if(hit.collider.tag== "Enemy31"){
				chkPower(4);
				
			}
			
			if(hit.collider.tag== "Enemy32"){
				chkPower(5);
				
			}
			
			if(hit.collider.tag== "Enemy40"){
				chkPower(6);
			}
			
			if(hit.collider.tag== "Enemy41"){
				chkPower(7);
				
			}
			
			if(hit.collider.tag== "Enemy42"){
				chkPower(8);
			}
			
			if(hit.collider.tag== "Enemy43"){
				chkPower(9);
				
			}
			
			if(hit.collider.tag== "Enemy50"){
				chkPower(10);
			}
			
			if(hit.collider.tag== "Enemy51"){
				chkPower(11);
				
			}
			
			if(hit.collider.tag== "Enemy52"){
				chkPower(12);
				
			}
			
			if(hit.collider.tag== "Enemy53"){
				chkPower(13);
				
			}
			
			if(hit.collider.tag== "Enemy54"){
				chkPower(14);
				
			}
		}
	}
	
	
	/// <summary>
	/// Takes one point from the enemy's slot. When the slot reaches exactly 0, it removes the hit
	/// object, adds one to the score and spawns enemyDie at the hit's x and z with y -1, destroying
	/// it after 4 s. It relies on hit still holding the raycast that chose enemyNo.
	/// </summary>
	public virtual void chkPower(int enemyNo){
		
		GameObject goDie;
			if(enemyNo == 0){
				enemyPower[enemyNo]	= enemyPower[enemyNo] - 1;

				if(enemyPower[enemyNo] == 0){
					// Group 1 has a single enemy, so its kill clears the group, stops the blood
					// timer and hides the splash.
					isWPClear1 = true;
					Destroy(hit.collider.gameObject);
					score++;
					timeCheckForGenRand = false;
					drawBlood = false;
					goDie = Instantiate (enemyDie, new Vector3(hit.point.x,-1,hit.point.z), Quaternion.identity) as GameObject;
					Destroy(goDie,4);
				}
			}
			
			if(enemyNo == 1 || enemyNo == 2){
				enemyPower[enemyNo]	= enemyPower[enemyNo] - 1;
				if(enemyPower[enemyNo] == 0){
					Destroy(hit.collider.gameObject);
					score++;
					goDie = Instantiate (enemyDie, new Vector3(hit.point.x,-1,hit.point.z), Quaternion.identity) as GameObject;
					Destroy(goDie,4);
				}
				// The group counts as cleared only when every slot in it reads 0.
				if(enemyPower[1] == 0 && enemyPower[2] == 0){
					isWPClear2 = true;
					timeCheckForGenRand = false;
					drawBlood = false;
				}
			}
			
			if(enemyNo == 3 || enemyNo == 4 || enemyNo == 5 ){
				enemyPower[enemyNo]	= enemyPower[enemyNo] - 1;
				if(enemyPower[enemyNo] == 0){
					Destroy(hit.collider.gameObject);
					score++;
					goDie = Instantiate (enemyDie, new Vector3(hit.point.x,-1,hit.point.z), Quaternion.identity) as GameObject;
					Destroy(goDie,4);
				}
				
				if(enemyPower[3] == 0 && enemyPower[4] == 0 && enemyPower[5] == 0){
					isWPClear3 = true;
					timeCheckForGenRand = false;
					drawBlood = false;
				}
			}
			
			if(enemyNo == 6 || enemyNo == 7 || enemyNo == 8 || enemyNo == 9 ){
				enemyPower[enemyNo]	= enemyPower[enemyNo] - 1;
				if(enemyPower[enemyNo] == 0){
					Destroy(hit.collider.gameObject);
					score++;
					goDie = Instantiate (enemyDie, new Vector3(hit.point.x,-1,hit.point.z), Quaternion.identity) as GameObject;
					Destroy(goDie,4);
				}
				if(enemyPower[6] == 0 && enemyPower[7] == 0 && enemyPower[8] == 0 && enemyPower[9] == 0){
					isWPClear4 = true;
					timeCheckForGenRand = false;
					drawBlood = false;
				}
			}

			if(enemyNo == 10 || enemyNo == 11 || enemyNo == 12 || enemyNo == 13 || enemyNo == 14){
				enemyPower[enemyNo]	= enemyPower[enemyNo] - 1;
				if(enemyPower[enemyNo] == 0){
					// Deactivated rather than destroyed, because ResetEnemyFive moves and respawns
					// these same objects.
					hit.collider.gameObject.SetActive(false);
					score++;
					goDie = Instantiate (enemyDie, new Vector3(hit.point.x,-1,hit.point.z), Quaternion.identity) as GameObject;
					Destroy(goDie,4);
				}
				
				if(enemyPower[10] == 0 && enemyPower[11] == 0 && enemyPower[12] == 0 && enemyPower[13] == 0 && enemyPower[14] == 0){
					isWPClear5 = true;
					timeCheckForGenRand = false;
					drawBlood = false;
				// Starts the respawn cycle for group 5, the only group that repeats.
				StartCoroutine(ResetEnemyFive());
				}
			}
		}
	
	/// <summary>
	/// Gives slots 10–14 one point of power whatever their starting values, and moves each enemy
	/// back to its wayPoint5Pos anchor. After 0.5 s it reopens group 5, and Update's next EnemyFive
	/// call reactivates the objects. Until then isWPClear5 stays true, so Update skips group 5.
	/// </summary>
	public virtual IEnumerator ResetEnemyFive(){
		for(i=10;i<=14;i++)
			enemyPower[i] = 1;
			
		for(i =0;i<=4;i++)
			wayPoint5[i].transform.position = wayPoint5Pos[i].transform.position;
		
		yield return new WaitForSeconds(0.5f);
		
		generateWave5 = true;
		isWPClear5 = false;
		drawBlood = false;
		print("reseted");
	}
	
	/// <summary>
	/// Called first in Start; clears the static flags that would otherwise carry over from the
	/// previous scene, and restores full power and a zero score.
	/// </summary>
	public virtual void Reset(){
		isPause = false;
		isGameOver = false;
		playerPower = 1000;
		score = 0;
	}
	
	/// <summary>
	/// Loads the HUD textures by name from a Resources folder, replacing any set in the inspector;
	/// Resources.Load returns null for a missing name. texFire and texFireSlctr load the same
	/// asset, so the pressed and idle fire buttons differ only in size and offset.
	/// </summary>
	public virtual void loadResources(){
		gunSniper = (Texture)Resources.Load("weaponSniper", typeof(Texture));
		texSniper = (Texture)Resources.Load("aimSniper",typeof(Texture));
		texSnipe = (Texture)Resources.Load("texSnipe",typeof(Texture));
		sniperScope = (Texture)Resources.Load("scopeIcon",typeof(Texture));
		
		gunTT = (Texture)Resources.Load("weaponGun",typeof(Texture));
		texPointer = (Texture)Resources.Load("aimGun",typeof(Texture));
		texFire = (Texture)Resources.Load("texFire",typeof(Texture));
		texFireSlctr = (Texture)Resources.Load("texFire",typeof(Texture));
		
		clockBG = (Texture)Resources.Load("clockBG",typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG",typeof(Texture));
		
		texPause = (Texture)Resources.Load("texPause",typeof(Texture));
		texResume = (Texture)Resources.Load("texResume",typeof(Texture));
		texRestart= (Texture)Resources.Load("texRestart",typeof(Texture));
		texMenu = (Texture)Resources.Load("texMenu",typeof(Texture));
		texBGPause = (Texture)Resources.Load("pauseScreen",typeof(Texture));
		texBGGameOver = (Texture)Resources.Load("texBGGameOver",typeof(Texture));
		
		texBlood = (Texture)Resources.Load("blood",typeof(Texture));
	}
	
	/// <summary>
	/// Stops the timer and picks a splash with Random.Range(1, 7), whose int upper bound is
	/// exclusive, so rand is 1–6. It then fades that rectangle's alpha to 0 over 1 s, back to 1
	/// after a 1 s delay, and plays the hit sound at the camera.
	/// </summary>
	public virtual void generateRandom(){
		timer = 0;
		timeCheckForGenRand = false;
		rand = UnityEngine.Random.Range(1,7);
		drawBlood = true;
		
		if(rand == 1){
			LeanTween.alpha(texBloodPosition1,0, 1f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.alpha(texBloodPosition1, 1, 1f).setEase(LeanTweenType.easeOutQuad).setDelay(1f);		
		}
		if(rand == 2){
			LeanTween.alpha(texBloodPosition2,0, 1f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.alpha(texBloodPosition2, 1, 1f).setEase(LeanTweenType.easeOutQuad).setDelay(1f);
		}
		if(rand == 3){
			LeanTween.alpha(texBloodPosition3,0, 1f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.alpha(texBloodPosition3, 1, 1f).setEase(LeanTweenType.easeOutQuad).setDelay(1f);
		}
		if(rand == 4){
			LeanTween.alpha(texBloodPosition4,0, 1f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.alpha(texBloodPosition4, 1, 1f).setEase(LeanTweenType.easeOutQuad).setDelay(1f);
		}
		if(rand == 5){
			LeanTween.alpha(texBloodPosition5,0, 1f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.alpha(texBloodPosition5, 1, 1f).setEase(LeanTweenType.easeOutQuad).setDelay(1f);
		}
		if(rand == 6){
			LeanTween.alpha(texBloodPosition6,0, 1f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.alpha(texBloodPosition6, 1, 1f).setEase(LeanTweenType.easeOutQuad).setDelay(1f);
		}
		print("Generated random blood: " + rand);

		AudioSource.PlayClipAtPoint (manHit, Camera.main.transform.position);

			
		// The restart tests cover every group, not just the running one: enemy 0 alive, or every
		// enemy of any later group still holding power. A later group still at full strength,
		// spawned or not, therefore keeps the splash repeating every 2 s.
		if(enemyPower[0] >0)
			timeCheckForGenRand = true;
		
		if(enemyPower[1] >0 && enemyPower[2] > 0)
			timeCheckForGenRand = true;	

		if(enemyPower[3] >0 && enemyPower[4] > 0 && enemyPower[5] > 0)
			timeCheckForGenRand = true;	
		
		if(enemyPower[6] >0 && enemyPower[7] >0 && enemyPower[8] > 0 && enemyPower[9] > 0 )
			timeCheckForGenRand = true;	
			
		if(enemyPower[10] >0 && enemyPower[11] >0 && enemyPower[12] > 0 && enemyPower[13] > 0 && enemyPower[14] > 0)
			timeCheckForGenRand = true;	


	}

	/// <summary>
	/// Shows the muzzle flash for 0.15 s; only handgun shots that are not reloads start it.
	/// </summary>
	public virtual IEnumerator showFireEffect(){
		handGunFireEffect.SetActive (true);
		yield return new WaitForSeconds (0.15f);
		handGunFireEffect.SetActive (false);
	}

	/// <summary>
	/// Turns the scope back on 2 s after a sniper reload begins, even if the player has switched
	/// weapons; OnGUI shows the scope only while showSniper is true.
	/// </summary>
	public virtual IEnumerator WaitnReload(){
		yield return new WaitForSeconds(2);
		showSniperAim = true;
	}

	/// <summary>
	/// Only writes 1 to the ShowAdmob key. It does not call PlayerPrefs.Save, and nothing in this
	/// class reads or clears the key.
	/// </summary>
	public virtual void ShowAds(){
		PlayerPrefs.SetInt ("ShowAdmob", 1);
	}

}
