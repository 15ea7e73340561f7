using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{

	/// <summary>
	/// Mirror of playerHealth that OnGUI copies in once health drops below 1000; it drives the
	/// width of the health bar.
	/// </summary>
	public float currentHealth;
	public int counter;
	public GUITexture Fire;
	public GUITexture Move;
	/// <summary>
	/// The health bar's position and size in pixels, all set in Start from Screen.height alone, so
	/// the bar scales with screen height and not width.
	/// </summary>
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	public GameObject levela;
	public GameObject JeepCam;

	public GameObject Gun;

	public GameObject levelb;
    
	public PatrolJavaScript patrol;
	public PatrolJavaScript2 patrolTwo;
	public Texture clockBG;
	public Texture clockFG;
	/// <summary>
	/// Static and shared with other scripts; Start resets it to 1000 each time the scene loads, and
	/// a value of 0 or less brings up the game-over screen in OnGUI.
	/// </summary>
	public static float playerHealth = 0.0f;
	public static bool isPause = false;
	public static bool isPlayerDestroyed = false;
	public Texture texBG;
	public Texture pause;
	public Texture gameOver;
	public Texture scoree;
	public Texture bestt;
	public static int score = 0;
	private int bestScore = 0;
	public GUISkin guiSkin;
    public bool Pause_Ad;
    public bool Death_Ad = true;
	/// <summary>
	/// Makes sure Driver is scheduled only once per scene instance, even though counter stays at 1
	/// on every later frame.
	/// </summary>
	private bool customFlag = true;


	/// <summary>
	/// Touch sensitivity from 0 to 10, set by the pause-menu slider. Start never resets it, so the
	/// value carries over scene reloads.
	/// </summary>
	public static float	Sliderval = 3;

	
	
	void Start () {

		// With zero position and scale, a GUITexture is drawn at the pixel rectangle in
		// pixelInset, which Update sets every frame.
		Fire.transform.position = Vector3.zero;
		Fire.transform.localScale = Vector3.zero;
        Move.transform.position = Vector3.zero;
        Move.transform.localScale = Vector3.zero;


		if (Application.loadedLevel == 1) {
						counter = 0;
						Gun.SetActive (true);
						JeepCam.SetActive (false);
						patrolTwo.enabled = false;

						patrol.enabled = false;
				}
		

		PlayerPrefs.SetInt ("DeathAnimation", 0);
		isPlayerDestroyed = false;
		Time.timeScale = 1;
		score = 0;
		isPause = false;
		playerHealth = 1000;
		currentHealth = 1000;
		bestScore = PlayerPrefs.GetInt ("BestScore");
		btnHealthWidth = (int)(Screen.height * 0.332f);
		btnHealthHeight = (int)(Screen.height * 0.043f);
		btnHealthX = (int) (Screen.height * 0.17f);
		btnHealthY = (int) (Screen.height * 0.065f);
	}



	void Awake () {
		Application.targetFrameRate = 1000;
	}
	
	// Update is called once per frame
	void Update () {

		// Each button covers 32% of the width and 55% of the height, one at the left edge and one
		// at the right.
		Fire.pixelInset = new Rect(Screen.width * 0.001f, Screen.height * 0.008f, Screen.width * 0.32f, Screen.height * 0.55f);
		Move.pixelInset = new Rect(Screen.width * 0.68f, Screen.height * 0.008f, Screen.width * 0.32f, Screen.height * 0.55f);

		// After any key press both on-screen buttons are hidden, and nothing in this class shows
		// them again.
		if (Input.anyKeyDown) {
			Fire.enabled = false;
			Move.enabled = false;
				}


		if (Gunsactive.isGunActive == true)
			GunActive ();

		if (Application.loadedLevel == 1) { 
						// GetComponentsInChildren without includeInactive counts only active
						// colliders. When none are left under levela, the first patrol starts and
						// counter becomes 1.
						if (levela.GetComponentsInChildren(typeof(CapsuleCollider)).Length <= 0) {
							patrol.enabled = true;
							counter = 1;
						}
						if (counter == 1 && customFlag) {
							// Invoke runs on scaled time, so while the game is paused with
							// timeScale 0 the switch to the jeep camera waits.
							Invoke ("Driver", 1);
							customFlag = false;
							print (counter);
						}
						// The second patrol starts only when SecondEnemy.EnemyActive_bool is true
						// and levelb has no active CapsuleCollider left.
						if (SecondEnemy.EnemyActive_bool && levelb.GetComponentsInChildren(typeof(CapsuleCollider)).Length <= 0) {
							patrolTwo.enabled = true;
						}
						// Runs after the Driver invoke check, so while Gunsactive.isGunActive is true
						// the gun camera wins in the same frame.
						if (Gunsactive.isGunActive) {
							Gun.SetActive (true);
							JeepCam.SetActive (false);
						}

						

				}
		if (Input.GetKeyDown (KeyCode.Escape)) 
			if (playerHealth > 0) {
				isPause = !isPause;
				if (isPause)
					Time.timeScale = 0;	
				else
					Time.timeScale = 1;
			}	



	}
	public void Driver(){
		Gun.SetActive (false);
		JeepCam.SetActive (true);
		
	}
	public void GunActive(){
		Gun.SetActive (true);
		JeepCam.SetActive (false);
		
	}
	
	void OnGUI () {
		GUI.skin = guiSkin;


		guiSkin.customStyles [0].fontSize = Screen.width / 40;

		// The HUD is drawn only while playing. OnGUI runs several times per frame, so everything
		// below runs more than once per frame.
		if (!isPause && playerHealth > 0 ) {
						float hwidth;
						 
						if (playerHealth == 1000) {
								// Example: with a screen height of 1080, btnHealthWidth = 358. At
								// playerHealth 500, hwidth = 500/1000*358/1.35 ≈ 132.6, and the
								// bar is drawn 132.6*1.58 ≈ 209.5 pixels wide.
								hwidth = currentHealth / 1000 * btnHealthWidth / 1.35f * 1f;

						} else {
								currentHealth = playerHealth;
								hwidth = currentHealth / 1000 * btnHealthWidth / 1.35f * 1f;

						}
						GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth * 1.2f, btnHealthHeight * 1.1f), clockBG);
						GUI.DrawTexture (new Rect (Screen.height * 0.174f, btnHealthY + btnHealthY * 0.7f, hwidth * 1.58f, btnHealthHeight - btnHealthHeight * 2), clockFG);

						if (GUI.Button (new Rect (Screen.width * 0.025f, Screen.height * 0.035f, Screen.height * 0.1f, Screen.height * 0.1f), "", guiSkin.customStyles [10])) {	
								// Pause_Ad is set and cleared in the same click, so every press of
								// the pause button shows an interstitial.
								isPause = true;
								Pause_Ad = true;
								Time.timeScale = 0;
								if(Pause_Ad)
				                {
									Debug.Log("Pause Ad show 1");
				                    AdmobIntestritial_JavaScript.showInterstitial();
				                    Pause_Ad = false;
				                }
				
						}
						GUI.DrawTexture (new Rect (Screen.width * 0.05f, Screen.height * 0.17f, Screen.width * 0.2f, Screen.height * 0.07f), scoree);
						GUI.DrawTexture (new Rect (Screen.width * 0.05f, Screen.height * 0.25f, Screen.width * 0.2f, Screen.height * 0.07f), bestt);
						GUI.Label (new Rect ((Screen.width * 0.05f + Screen.width * 0.277f) * 0.58f, Screen.height * 0.181f, Screen.height * 0.1f, Screen.height * 0.05f), "" + score, guiSkin.customStyles [0]);
						GUI.Label (new Rect ((Screen.width * 0.05f + Screen.width * 0.27f) * 0.58f, Screen.height * 0.26f, Screen.height * 0.2f, Screen.height * 0.05f), "" + PlayerPrefs.GetInt ("BestScore"), guiSkin.customStyles [0]);
				}
		


		if (isPause) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texBG);
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.65f, Screen.width * 0.18f, Screen.height * 0.1f), "", guiSkin.customStyles [11])) {
				isPause = false;
				Time.timeScale = 1;
			}
			// Restart reloads the current scene and sets score to 0 first. Time scale is restored
			// before the load so the new scene does not start frozen.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.18f, Screen.height * 0.1f), "", guiSkin.customStyles [9])) {
				score = 0;
				StartCoroutine (Load ());
				Time.timeScale = 1;
				isPause = false;
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.65f, Screen.width * 0.18f, Screen.height * 0.1f), "",guiSkin.customStyles [8])) {
				StartCoroutine (Load ());
				Time.timeScale = 1;
				isPause = false;
				Application.LoadLevel (0);
			}
			GUI.Label (new Rect (Screen.width * 0.24f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.height * 0.2f), "low", guiSkin.customStyles [0]);
			Sliderval = GUI.HorizontalSlider (new Rect (Screen.width * 0.27f, Screen.height * 0.5f, Screen.width * 0.48f, Screen.height * 1.5f), Sliderval, 0, 10);
			GUI.Label (new Rect (Screen.width * 0.74f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.height * 0.2f), "high", guiSkin.customStyles [0]);

			GUI.Label (new Rect (Screen.width * 0.37f, Screen.height * 0.38f, Screen.width * 0.2f, Screen.height * 0.2f), "Touch Sensitivity", guiSkin.customStyles [0]);

		}
		if (playerHealth <= 0) {

						Time.timeScale = 0;
						// The best score is saved only when it is beaten, so running this block
						// many times per frame writes PlayerPrefs once.
						if (score > bestScore) {
								bestScore = score;
								PlayerPrefs.SetInt ("BestScore", bestScore);
								PlayerPrefs.Save ();
						}

						isPlayerDestroyed = true;
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texBG);
						GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.12f), gameOver);
						// Death_Ad keeps the death interstitial to once per scene load. The field
						// starts true again on each new instance after a reload.
						if (Death_Ad) {
                              AdmobIntestritial_JavaScript.showInterstitial();
                              Death_Ad = false;
                            }
						if (GUI.Button (new Rect (Screen.width * 0.37f, Screen.height * 0.45f, Screen.width * 0.25f, Screen.height * 0.12f), "", guiSkin.customStyles [9])) {
								Time.timeScale = 1;
								StartCoroutine (Load ());
								isPause = false;
								Application.LoadLevel (Application.loadedLevel);
				
						}
						// isPause is not cleared here, but Start resets it when the next scene
						// loads.
						if (GUI.Button (new Rect (Screen.width * 0.37f, Screen.height * 0.6f, Screen.width * 0.25f, Screen.height * 0.12f), "",guiSkin.customStyles [8])) {
								Time.timeScale = 1;
								StartCoroutine (Load ());
								Application.LoadLevel (0);
				
						}
				}


	}
	public void DrawPauseDialog() {
	}
	/// <summary>
	/// Shows the large native activity indicator for the scene load that the caller starts next;
	/// the yield only makes this an iterator for StartCoroutine.
	/// </summary>
	public IEnumerator Load(){ 
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld. StartActivityIndicator();
		
		yield return new WaitForSeconds(0.0f);
		
	}
}
