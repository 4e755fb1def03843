using UnityEngine;

/// <summary>
/// Game controller: boats for the chosen mode, drops, catches and misses; ends the game, keeps that
/// mode's high score and goes back to the menu on the next tap.
/// </summary>
public class GameSceneGUI : MonoBehaviour {

	// Game Scene

	public Transform packageReloadStart;

	public Transform boatSpawner;

	public GameObject package;
	public GameObject mPlane;
	public GameObject boat;

	public GameObject arm_open;
	public GameObject arm_closed;

	public GUIText scoreText;
	public GUIText streakText;
	public GUIText missesLeftText;
	public GUIText boatsLeftText;
	public GUIText gameOverText;

	public AudioClip splashSound;
	public AudioClip thudSound;
	public AudioClip crateSmashedSound;

	int packagesCaught;
	public int streak;
	public int missesLeft;
	public int boatsLeft;

	public int boatCounter;
	public int packagesDropped;

	public bool lastBoatBool;

	private int gameMode;

	private bool sound;
	private bool dropReady;
	private bool gameOver;

	private float timeElapsed;

	// Use this for initialization
	void Start () {

		// timeScale persists across scene loads, and a finished game leaves it at 0.
		Time.timeScale = 1;

		// GameMode is saved by the menu: 0 is infinite, 25, 50 and 100 are that many boats.
		gameMode = PlayerPrefs.GetInt("GameMode");

		if (gameMode == 0){
			missesLeft = 3;
		} else {
			boatsLeft = gameMode;
		}

		// Sound is stored inverted, as in the menu: 0 means on.
		sound = PlayerPrefs.GetInt("Sound") == 0;

		missesLeftText.enabled = gameMode == 0;
		boatsLeftText.enabled = gameMode != 0;
		gameOverText.enabled = false;

		arm_open.GetComponent<SpriteRenderer>().enabled = true;
		arm_closed.GetComponent<SpriteRenderer>().enabled = false;

		ReloadPackage();

		// The first boat spawns immediately, and later boats follow every 3 seconds.
		SpawnBoat();
	}
	
	// Update is called once per frame
	void Update () {

		scoreText.text = "Packages Caught: " + packagesCaught;
		streakText.text = "Streak: " + streak;
		missesLeftText.text = "Misses Left: " + missesLeft;
		boatsLeftText.text = "Boats Left: " + boatsLeft;

		timeElapsed += Time.deltaTime;

		if (timeElapsed >= 3 && (gameMode == 0 || boatsLeft > 0)){
			SpawnBoat();
		}

		// One more boat than drops means a boat passed with no drop: the streak resets, and in
		// infinite mode an allowed miss is lost.
		if (boatCounter - packagesDropped == 1) {
			
			streak = 0;

			if (gameMode == 0){
				missesLeft --;
			}
			
			boatCounter = 0;
			packagesDropped = 0;
		}

		if (!gameOver && (lastBoatBool || (gameMode == 0 && missesLeft <= 0))){
			GameOver();
		} else if (Input.GetMouseButtonDown(0)){
			if (gameOver){
				Application.LoadLevel("MenuScene");
			} else if (dropReady == true){
				dropReady = false;
				DropPackage();
			}
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MenuScene");
		}
	}

	void SpawnBoat(){

		GameObject clone = (GameObject)Instantiate(boat, boatSpawner.position, boatSpawner.rotation);
		clone.transform.parent = boatSpawner;
		timeElapsed = 0;

		if (gameMode != 0){
			boatsLeft --;

			// LastBoatChecker ends the game when this boat reaches it.
			if (boatsLeft == 0){
				clone.transform.tag = "LastBoat";
			}
		}
	}

	/// <summary>
	/// Each mode keeps its own high score, under the key the menu shows.
	/// </summary>
	void GameOver(){

		gameOver = true;

		string highScoreKey = gameMode == 0 ? "HighScore" : "HighScore" + gameMode;

		if (packagesCaught > PlayerPrefs.GetInt(highScoreKey)){
			PlayerPrefs.SetInt(highScoreKey, packagesCaught);
		}

		gameOverText.text = "Game Over";
		gameOverText.enabled = true;

		// Freezes the boats and crates until the tap that goes back to the menu.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Dropped retags the crate, so the eater counts it as a splash if it reaches the water.
	/// </summary>
	void DropPackage(){
		arm_open.GetComponent<SpriteRenderer>().enabled = true;
		arm_closed.GetComponent<SpriteRenderer>().enabled = false;
		GameObject.FindWithTag("Package").rigidbody.WakeUp();
		GameObject.FindWithTag("Package").rigidbody.isKinematic = false;
		GameObject.FindWithTag("Package").SendMessage("Dropped");
		Invoke ("ReloadPackage" , .5f);
		packagesDropped += 1;
	}

	void ReloadPackage(){
		GameObject clone = (GameObject)Instantiate(package, packageReloadStart.position, packageReloadStart.rotation);
		clone.transform.tag = "Package";
		clone.transform.parent = mPlane.transform;
	}

	/// <summary>
	/// Called by the crate when it reaches the holder; only then can the next tap drop it.
	/// </summary>
	void CloseArms(){
		arm_open.GetComponent<SpriteRenderer>().enabled = false;
		arm_closed.GetComponent<SpriteRenderer>().enabled = true;
		dropReady = true;
	}

	void AddScore(){

		packagesCaught += 1;
		streak += 1;

		if (streak > PlayerPrefs.GetInt("MaxStreak")){
			PlayerPrefs.SetInt("MaxStreak", streak);
		}
	}

	void ThudSound(){
		PlaySound(thudSound);
	}

	void CrateSmashedSound(){
		PlaySound(crateSmashedSound);
	}

	void SplashSound(){
		PlaySound(splashSound);
	}

	void PlaySound(AudioClip clip){
		if(sound == true){
			AudioSource.PlayClipAtPoint(clip, transform.position, 0.2f);
		}
	}

}
