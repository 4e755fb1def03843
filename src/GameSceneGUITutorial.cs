/*
 * Runs the tutorial scene. Start sizes the labels by screen width, resets the counters, shows the
 * first message and spawns a package. Update then redraws the counters each frame, swaps to the
 * second and third messages on a timer, and loads GameScene when the play button is clicked or
 * MenuScene on Escape. DropPackage releases the current package, counts the drop and queues a
 * replacement, and AddScore counts each catch.
 */
using UnityEngine;

public class GameSceneGUITutorial : MonoBehaviour {

	// Tutorial Scene

	public Transform packageReloadStart;

	public Transform packageHolder;
	public Transform boatSpawner;

	public Transform[] cloudSpawns;

	public GameObject package;
	public GameObject mPlane;

	public GameObject[] cloudArray;

	public GameObject arm_open;
	public GameObject arm_closed;

	public GUIText scoreText;
	public GUIText dropsLeftText;
	public GUIText streakText;
	public GUIText missesLeftText;
	public GUIText boatsLeftText;
	
	public GUIText firstMessage;
	public GUIText secondMessage;
	public GUIText thirdMessage;

	public GameObject playButton;

	public GameObject touchArea;

	/// <summary>
	/// Shown as the score and never reset after Start, unlike the streak.
	/// </summary>
	int packagesCaught;
	private int dropsLeft;
	public int streak;
	public int missesLeft;
	public int boatsLeft;

	RaycastHit hit;

	public int boatCounter;
	public int packagesDropped;

	private int screenWidth;

	private int largestFontSize;
	private int largeFontSize;
	private int smallFontSize;

	private float timeElapsed;

	private bool secondStatementBool;
	private bool thirdStatementBool;

	// Use this for initialization
	void Start () {
	
		screenWidth = Screen.width;
		
		// Screens narrower than 1280 pixels get the smaller font set; e.g. a 1024-wide screen
		// gives 35, 30 and 25.
		if (screenWidth < 1280){
			
			largestFontSize = 35;
			largeFontSize = 30;
			smallFontSize = 25;
			
		} else {
			
			largestFontSize = 60;
			largeFontSize = 55;
			smallFontSize = 45;
			
		}
		
		firstMessage.fontSize = largestFontSize;
		secondMessage.fontSize = largestFontSize;
		thirdMessage.fontSize = largestFontSize;
		
		scoreText.fontSize = largeFontSize;
		streakText.fontSize = largeFontSize;
		dropsLeftText.fontSize = largeFontSize;
		boatsLeftText.fontSize = smallFontSize;
		
		firstMessage.text = "Try to drop the package onto \nthe \"caged\" area of the boat";
		secondMessage.text = "If you miss a drop, or skip a boat, \nyour streak will reset \n(and you will lose an allowed 'miss' \nif in \"Infinite Mode\")";
		thirdMessage.text = "Click the Play Button to get started!";

		// Forcing the time scale to 1 lets Time.deltaTime, and with it the message timer and
		// physics, run at normal speed.
		Time.timeScale = 1;
		
		packagesCaught = 0;
		
		scoreText.text = "Packages Caught: 0";
		
		boatCounter = 0;
		packagesDropped = 0;
		
		// The drop and boat counts both start at five.
		dropsLeft = 5;
		boatsLeft = 5;

		FirstStatement();
	
		arm_open.GetComponent<SpriteRenderer>().enabled = true;
		arm_closed.GetComponent<SpriteRenderer>().enabled = false;
	
		ReloadPackage();

	}
	
	// Update is called once per frame
	void Update () {
	
		scoreText.text = "Packages Caught: " + packagesCaught;
		streakText.text = "Streak: " + streak;
		boatsLeftText.text = "Boats Left: " + boatsLeft;
		dropsLeftText.text = "Drops Left: " + dropsLeft;
		
		timeElapsed += Time.deltaTime;
		
		// The messages switch at 9 and 18 seconds of scaled time, and the flags stop each switch
		// from repeating every frame.
		if (timeElapsed >= 9 && !secondStatementBool){
			
			SecondStatement();
			secondStatementBool = true;
		}
		
		if (timeElapsed >= 18 && !thirdStatementBool){
			
			ThirdStatement();
			thirdStatementBool = true;
		}
		
		
		// When boatCounter is exactly one ahead of packagesDropped, the streak is lost and both
		// counters restart; e.g. 1 boat and 0 drops resets, while 2 boats and 2 drops does not.
		if (boatCounter - packagesDropped == 1) {
			
			streak = 0;
			
			boatCounter = 0;
			packagesDropped = 0;
			
			}
		
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Only a left click whose ray hits playButton's 3D collider loads GameScene;
		// ThirdStatement turns that collider on.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)){
			if (hit.transform.gameObject == playButton) {
				
				Time.timeScale = 1;
				Application.LoadLevel("GameScene");
				
			}
			
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MenuScene");
		}
	
		
	}
	
	
	
	/// <summary>
	/// Each statement method shows one of the three messages and hides the other two.
	/// </summary>
	void FirstStatement() {
		
		firstMessage.guiText.enabled = true;
		secondMessage.guiText.enabled = false;
		thirdMessage.guiText.enabled = false;
		
	}

	void SecondStatement() {
		
		firstMessage.guiText.enabled = false;
		secondMessage.guiText.enabled = true;
		thirdMessage.guiText.enabled = false;
		
	}


	void ThirdStatement() {
		
		firstMessage.guiText.enabled = false;
		secondMessage.guiText.enabled = false;
		thirdMessage.guiText.enabled = true;
		
		// The play button becomes visible and clickable only with the third message.
		playButton.GetComponent<BoxCollider>().enabled = true;
		playButton.GetComponent<SpriteRenderer>().enabled = true;

	}

	void SpawnCloud(){
	
		// Picks a random cloud prefab and a random spawn point independently, then parents the
		// clone under the object tagged CloudHolder.
		GameObject cloud = cloudArray[Random.Range(0, cloudArray.Length)];
		Transform cloudSpawn = cloudSpawns[Random.Range(0, cloudSpawns.Length)];
		GameObject cloudClone = (GameObject)Instantiate(cloud, cloudSpawn.position, cloudSpawn.rotation);
		cloudClone.transform.parent = GameObject.FindWithTag ("CloudHolder").transform;
	
	}
	
	
	/// <summary>
	/// Swaps to the open-arm sprite and lets physics take the tagged package by making its
	/// rigidbody non-kinematic.
	/// </summary>
	public void DropPackage(){
		
		arm_open.GetComponent<SpriteRenderer>().enabled = true;
		arm_closed.GetComponent<SpriteRenderer>().enabled = false;

		GameObject.FindWithTag("Package").rigidbody.WakeUp();
		GameObject.FindWithTag("Package").rigidbody.isKinematic = false;
		GameObject.FindWithTag("Package").SendMessage("Dropped");
		// ReloadPackage runs half a second later, so for that time no package waits at the reload
		// point.
		Invoke("ReloadPackage", 0.5f);
		packagesDropped += 1;
		
		
		dropsLeft -= 1;
		
	}
	
	
	
	

	void ReloadPackage(){
	
		// The new package is parented to mPlane, so it moves with the plane until dropped.
		GameObject packageClone = (GameObject)Instantiate(package, packageReloadStart.position, packageReloadStart.rotation);
		packageClone.transform.parent = mPlane.transform;
	}
	
	
	
	/// <summary>
	/// Shows the closed-arm sprite in place of the open one.
	/// </summary>
	void CloseArms(){
	
		arm_open.GetComponent<SpriteRenderer>().enabled = false;
		arm_closed.GetComponent<SpriteRenderer>().enabled = true;
	
	}

	void AddScore(){
	
		// Each catch raises the total and the streak by one.
		packagesCaught += 1;
		streak += 1;
		
	}
	
	
}
