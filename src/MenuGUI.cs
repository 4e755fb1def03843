/*
 * Runs the main menu. On start it restores the sound and game-mode choices from PlayerPrefs, sizes
 * the score texts to the screen width, and shows the sign-in icon for the chosen platform. It also
 * signs in to the social platform, prepares ads and spawns a package on the plane. Each frame a
 * left click is raycast into the scene: a hit on a button shrinks it briefly and runs its action,
 * and a click that hits no collider drops the held package if the arms are closed. The package
 * cycle is message-driven: Package sends CloseArms to the object tagged MainCamera when it reaches
 * the holder, DropPackage releases it, and a new one is reloaded half a second later.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class MenuGUI : MonoBehaviour {

	public GUIText score;
	public GUIText streak;
	public GameObject playButton;
	public GameObject mode25, mode50, mode100, modeInfinite;
	public GameObject googlePlayGamesIcon;
	public GameObject achievementsIcon;
	public GameObject leaderboardsIcon;
	public GameObject tutorialButton;
	public GameObject soundOnButton, soundOffButton;
	public GameObject gameCircleIcon;
	public GameObject gameCenterIcon;
	bool signedIn = false;

	//Package related
	public GameObject arm_open;
	public GameObject arm_closed;
	public GameObject package;
	public GameObject mPlane;

	public Transform packageReloadStart;
	public Transform packageHolder;

	/// <summary>
	/// True only between CloseArms and the next click on empty space, so each held package is
	/// released at most once.
	/// </summary>
	bool dropReady;

	/// <summary>
	/// Sound pref 0 means sound on and 1 means off; SplashSound reads this flag.
	/// </summary>
	bool sound;

	public AudioClip splashSound;

	bool isAndroid;

	/// <summary>
	/// 0 stands for the unlimited mode and 25, 50 or 100 for the fixed-length modes, matching the
	/// value stored under GameMode.
	/// </summary>
	int gameMode;

	int fontSize;
	int screenWidth;

	/// <summary>
	/// Filled by each raycast in Update and read by the button checks that follow it.
	/// </summary>
	RaycastHit hit;
	void Start () {

		if(GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}

		
		// A missing Sound key reads as 0, so a fresh install starts with sound on.
		if (PlayerPrefs.GetInt("Sound") == 0){
			SoundOnLogic();
		} else {
			SoundOffLogic();
		}

		screenWidth = Screen.width;

		// Screens narrower than 1280 pixels get size 30 text and wider ones get 50; for example,
		// 1080 wide gives 30.
		if (screenWidth < 1280){
			fontSize = 30;
		} else {
			fontSize = 50;
		}
		score.fontSize = fontSize;
		streak.fontSize = fontSize;

		//fix time issue, in case it was frozen
		Time.timeScale = 1;

		isAndroid = true;

		// Only one platform sign-in icon is shown. Disabling its BoxCollider along with its sprite
		// keeps the raycast in Update from hitting a hidden icon.
		if (isAndroid == true){
			googlePlayGamesIcon.GetComponent<SpriteRenderer>().enabled = true;
			googlePlayGamesIcon.GetComponent<BoxCollider>().enabled = true;
			gameCenterIcon.GetComponent<SpriteRenderer>().enabled = false;
			gameCenterIcon.GetComponent<BoxCollider>().enabled = false;
			gameCircleIcon.GetComponent<SpriteRenderer>().enabled = false;
			gameCircleIcon.GetComponent<BoxCollider>().enabled = false;
		} else {
			gameCircleIcon.GetComponent<SpriteRenderer>().enabled = true;
			gameCircleIcon.GetComponent<BoxCollider>().enabled = true;
			gameCenterIcon.GetComponent<SpriteRenderer>().enabled = false;
			gameCenterIcon.GetComponent<BoxCollider>().enabled = false;
			googlePlayGamesIcon.GetComponent<SpriteRenderer>().enabled = false;
			googlePlayGamesIcon.GetComponent<BoxCollider>().enabled = false;
		}

		if (isAndroid == true){
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			GooglePlayGames.PlayGamesPlatform.Activate();
			
			
			// A player who is already signed in sees the achievement and leaderboard icons at
			// once. Otherwise the sign-in prompt opens by itself only on the first launch, and
			// later only if an earlier sign-in succeeded and set UserInitiatedLogin.
			if (Social.Active.localUser.authenticated){
				ShowAchievementButton();
			} else {
				if(PlayerPrefs.GetInt("FirstTime") == 0){
					Social.localUser.Authenticate ((bool success) =>
					               {
						if(success){
							ShowAchievementButton();
							PlayerPrefs.SetInt("UserInitiatedLogin", 1);
						} else {
						}
						
					});
					// FirstTime is set as soon as the request starts, without waiting for its
					// result, so a declined first prompt does not return on later launches.
					PlayerPrefs.SetInt("FirstTime", 1);
				}
				
				if(PlayerPrefs.GetInt("UserInitiatedLogin") == 1){
					Social.localUser.Authenticate ((bool success) =>
					               {
						if(success){
							ShowAchievementButton();
						} else {
							
						}
						
					});
				}
			}

		} else {
			bool serviceReady = AGSClient.IsServiceReady();
			// Both handlers only write a log line.
			AGSClient.ServiceReadyEvent += serviceReadyHandler;
			AGSClient.ServiceNotReadyEvent += serviceNotReadyHandler;
			
			bool useJavaOverlay = true;
			bool highResImageMode = true;
			bool testLocationEnabled = false;
			
			AGSClient.Init(useJavaOverlay, highResImageMode, testLocationEnabled);
			AGSClient.SetPopUpLocation(GameCirclePopupLocation.BOTTOM_CENTER);
		}
	
		if (isAndroid == true){
			AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
			AdBuddizBinding.CacheAds();
		} else {
			GoogleMobileAds.Api.BannerView bannerView = new GoogleMobileAds.Api.BannerView("YOUR_ADMOB_BANNER_AD_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
			
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
			bannerView.LoadAd(request);
		}






		// MaxStreak reads as 0 when it has never been saved.
		streak.text = "Highest Streak: "+PlayerPrefs.GetInt("MaxStreak");

		// With no saved mode the unlimited mode (0) is used. A saved value other than 0, 25, 50 or
		// 100 selects no mode and leaves the score text unset.
		if (PlayerPrefs.HasKey("GameMode")){
			gameMode = PlayerPrefs.GetInt("GameMode");
		} else {
			gameMode = 0;
		}
		if (gameMode == 0){
			GameModeInfinite();
		} else if (gameMode == 25){
			GameMode25();
		} else if (gameMode == 50){
			GameMode50();
		} else if (gameMode == 100){
			GameMode100();
		}

		// The arms start open, and dropReady stays false until the package spawned next reaches
		// the holder and CloseArms arrives.
		dropReady = false;
		arm_open.GetComponent<SpriteRenderer>().enabled = true;
		arm_closed.GetComponent<SpriteRenderer>().enabled = false;

		ReloadPackage();

	}
	
	// Update is called once per frame
	void Update () {


		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0)) {
			// hit is fixed before any check runs, so a click can trigger only the button it
			// struck. A click that hits no collider falls to the drop branch below.
			if (Physics.Raycast (ray, out hit)) {
				//We've touched something
				
				if (hit.transform.gameObject == playButton){
					StartCoroutine(ResizeButton (playButton));
					
					// The Tutorial pref is 0 until the first press of Play, so the tutorial scene
					// runs once and later presses load the game scene.
					if (PlayerPrefs.GetInt("Tutorial") == 0){
						PlayerPrefs.SetInt("Tutorial", 1);
						Application.LoadLevel("TutorialScene");
					} else {
						Application.LoadLevel("GameScene");
					}
					
				}

				// Choosing a mode saves it to PlayerPrefs at once and updates the score text and
				// highlights.
				if (hit.transform.gameObject == mode25){
					StartCoroutine (ResizeButton (mode25));
					GameMode25();
				}
				if (hit.transform.gameObject == mode50){
					StartCoroutine (ResizeButton (mode50));
					GameMode50();
				}
				if (hit.transform.gameObject == mode100){
					StartCoroutine (ResizeButton (mode100));
					GameMode100();
				}
				if (hit.transform.gameObject == modeInfinite){
					StartCoroutine (ResizeButton (modeInfinite));
					GameModeInfinite();
				}

				if (isAndroid == true){
					if (hit.transform.gameObject == googlePlayGamesIcon){
						StartCoroutine(ResizeButton (googlePlayGamesIcon));
						// A successful manual sign-in also sets UserInitiatedLogin, so Start signs
						// in automatically on later launches.
						Social.localUser.Authenticate ((bool success) =>
						               {
							if(success){
								ShowAchievementButton();
								PlayerPrefs.SetInt("UserInitiatedLogin", 1);
							} else {
							}
							
						});
					}
				} else {
					if (hit.transform.gameObject == gameCircleIcon){
						StartCoroutine (ResizeButton (gameCircleIcon));
						// The overlay opens only once the GameCircle service reports ready.
						if (AGSClient.IsServiceReady()){
							AGSClient.ShowGameCircleOverlay();
						}
					}
				}

				if (hit.transform.gameObject == achievementsIcon){
					StartCoroutine(ResizeButton (achievementsIcon));
					Social.ShowAchievementsUI();
				}

				if (hit.transform.gameObject == leaderboardsIcon){
					StartCoroutine(ResizeButton (leaderboardsIcon));
					Social.ShowLeaderboardUI();
				}

				if (hit.transform.gameObject == tutorialButton){
					StartCoroutine(ResizeButton(tutorialButton));
					Application.LoadLevel("TutorialScene");
				}

				// The two sound buttons swap places. Because hit was taken before either call,
				// making the other button visible cannot also trigger the second check on the same
				// click.
				if (hit.transform.gameObject == soundOnButton){
					SoundOffLogic();
				}

				if (hit.transform.gameObject == soundOffButton){
					SoundOnLogic();
				}

			} else if(dropReady == true){
				// Clearing dropReady before the drop stops another click from releasing anything
				// until CloseArms runs for the next package.
				dropReady = false;
				DropPackage();
			}
			
		}
		
		// Escape, which Unity also reports for the Android back button, quits the application.
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		
	}

	/// <summary>
	/// Each mode method saves its mode under GameMode and shows that mode's best score from its own
	/// pref key. It draws its own button at full opacity and dims the other three to half alpha.
	/// </summary>
	void GameModeInfinite(){
		PlayerPrefs.SetInt("GameMode", 0);
		score.text = "High Score: "+PlayerPrefs.GetInt("HighScore");
		modeInfinite.GetComponent<SpriteRenderer>().color = Color.white;
		mode25.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode50.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode100.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
	}

	/// <summary>
	/// Uses HighScore25 with a " / 25" suffix, so a best of 18 reads "High Score: 18 / 25".
	/// </summary>
	void GameMode25(){
		PlayerPrefs.SetInt("GameMode", 25);
		score.text = "High Score: "+PlayerPrefs.GetInt("HighScore25") + " / 25";
		modeInfinite.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode25.GetComponent<SpriteRenderer>().color = Color.white;
		mode50.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode100.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
	}

	void GameMode50(){
		PlayerPrefs.SetInt("GameMode", 50);
		score.text = "High Score: "+PlayerPrefs.GetInt("HighScore50") + " / 50";
		modeInfinite.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode25.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode50.GetComponent<SpriteRenderer>().color = Color.white;
		mode100.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
	}

	void GameMode100(){
		PlayerPrefs.SetInt("GameMode", 100);
		score.text = "High Score: "+PlayerPrefs.GetInt("HighScore100") + " / 100";
		modeInfinite.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode25.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode50.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		mode100.GetComponent<SpriteRenderer>().color = Color.white;
	}

	/// <summary>
	/// Replaces the sign-in icon with the achievements and leaderboards icons, sprites and
	/// colliders together; it does nothing unless isAndroid is set.
	/// </summary>
	void ShowAchievementButton(){
		if (isAndroid == true){
			googlePlayGamesIcon.GetComponent<SpriteRenderer>().enabled = false;
			googlePlayGamesIcon.GetComponent<BoxCollider>().enabled = false;
			achievementsIcon.GetComponent<SpriteRenderer>().enabled = true;
			achievementsIcon.GetComponent<BoxCollider>().enabled = true;
			leaderboardsIcon.GetComponent<SpriteRenderer>().enabled = true;
			leaderboardsIcon.GetComponent<BoxCollider>().enabled = true;
		} else {
		}
	}

	/// <summary>
	/// All three lookups by the Package tag run before MenuDropped retags the package as
	/// MenuPackage. That leaves the one ReloadPackage spawns half a second later as the next
	/// package with that tag.
	/// </summary>
	void DropPackage(){
		arm_open.GetComponent<SpriteRenderer>().enabled = true;
		arm_closed.GetComponent<SpriteRenderer>().enabled = false;
		GameObject.FindWithTag("Package").rigidbody.WakeUp();
		GameObject.FindWithTag("Package").rigidbody.isKinematic = false;
		GameObject.FindWithTag("Package").SendMessage("MenuDropped");
		Invoke ("ReloadPackage" , .5f);
	}

	/// <summary>
	/// The package is parented to the plane so it moves with it until it reaches the holder. Its
	/// Package tag marks it as the one DropPackage will release.
	/// </summary>
	void ReloadPackage(){
		GameObject clone = (GameObject)Instantiate(package, packageReloadStart.position, packageReloadStart.rotation);
		clone.transform.tag = "Package";
		clone.transform.parent = mPlane.transform;
	}

	
	/// <summary>
	/// Called by message from Package when a package reaches the holder; it shows the closed arms
	/// and allows the next drop.
	/// </summary>
	void CloseArms(){
		arm_open.GetComponent<SpriteRenderer>().enabled = false;
		arm_closed.GetComponent<SpriteRenderer>().enabled = true;
		dropReady = true;
	}
	
	/// <summary>
	/// Called by message from Package when it meets the splash trigger; it plays at volume 0.2 only
	/// while sound is on.
	/// </summary>
	public void SplashSound(){
		if(sound == true){
			AudioSource.PlayClipAtPoint(splashSound, transform.position, 0.2f);
		}
	}

	/// <summary>
	/// Each sound method stores its pref value and shows and enables only the button matching the
	/// new state, so the raycast can hit only that one.
	/// </summary>
	void SoundOnLogic(){
		sound = true;
		PlayerPrefs.SetInt("Sound", 0);
		soundOnButton.GetComponent<BoxCollider>().enabled = true;
		soundOnButton.GetComponent<SpriteRenderer>().enabled = true;
		soundOffButton.GetComponent<BoxCollider>().enabled = false;
		soundOffButton.GetComponent<SpriteRenderer>().enabled = false;
	}

	void SoundOffLogic(){
		sound = false;
		PlayerPrefs.SetInt("Sound", 1);
		soundOnButton.GetComponent<BoxCollider>().enabled = false;
		soundOnButton.GetComponent<SpriteRenderer>().enabled = false;
		soundOffButton.GetComponent<BoxCollider>().enabled = true;
		soundOffButton.GetComponent<SpriteRenderer>().enabled = true;
	}

	/// <summary>
	/// Shrinks the button to 90% of its current scale for 0.2 seconds, then restores the scale
	/// saved when the coroutine started.
	/// </summary>
	IEnumerator ResizeButton (GameObject mObject){
		
		Vector3 originalScale = mObject.transform.localScale;
		mObject.transform.localScale *= 0.9f;
		yield return new WaitForSeconds(0.2f);
		mObject.transform.localScale = originalScale;
	}

	/// <summary>
	/// Only logs; the menu does not change when GameCircle is unavailable.
	/// </summary>
	private void serviceNotReadyHandler (string error) {
		Debug.Log("GameCircle service is not ready");
	}
	
	private void serviceReadyHandler () {
		Debug.Log("GameCircle Service is ready");
	}

}
