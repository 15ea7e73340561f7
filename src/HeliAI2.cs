using UnityEngine;

[System.Serializable]
public class HeliAI2 : MonoBehaviour {

	// Use this for initialization

	static public bool heliArrival;

	/// <summary>
	/// These counters are static, so they are shared by every HeliAI2 and read by Bullet. Each
	/// Start resets all of them.
	/// </summary>
	static public int heliHealth4;
	static public int heliHealth5;
	static public int heliHealth6;
	static public int heliHealth7;
	static public int heliHealth8;
	static public int heliHealth9;
	static public int heliHealth10;
	static public int heliHealth11;
	static public int heliHealth12;
	static public int heliHealth13;
	



	static public bool heliEnemiesJumpOut;
	
	public float verticalDistance;
	public float maxMovementSpeed;
	
 	public  Transform target;
	public GameObject helitarget;
	public GameObject rope;
	public GameObject heliSound;
	public GameObject SecondPoint;
	


	public  virtual void Start () {

		
		
		heliHealth4=5;
		heliHealth5=9;
		heliHealth6=9;
		heliHealth7=8;
		heliHealth8=8;
		heliHealth9=5;
		heliHealth10=5;
		heliHealth11=5;
		heliHealth12=5;
		heliHealth13=5;

		heliArrival = true;


		

		// Timeline from Start: at 5 s heliArrival becomes false, and at 11 s heliEnemiesJumpOut
		// becomes true.
		Invoke ("EnemiesJumpOut",11); 

		Invoke ("heliReadyToFly", 5);
		
		

		
		Invoke ("ShouldInstantiateHeliEnemy",5);

		
	}
	
	// Update is called once per frame
	public virtual void Update () {
			
	



		Vector3 mvmt= target.position - transform.position;


		// The sound setting is read again every frame, so changing "SoundOn" takes effect at once.
		// Any value other than "True" mutes.
		if(PlayerPrefs.GetString("SoundOn")=="True")

			heliSound.SetActive(true);
		else
			heliSound.SetActive(false );





		// The goal is raised by verticalDistance, so the helicopter settles that far above the
		// target.
		mvmt.y +=verticalDistance;
		
		// The step is the shorter of the gap's and maxMovementSpeed's share. Example: gap 10,
		// maxMovementSpeed 5, deltaTime 0.02 gives min(0.08, 0.04) = 0.04 along the gap.
		transform.position +=Vector3.ClampMagnitude(mvmt * Time.deltaTime*0.4f,maxMovementSpeed * Time.deltaTime*0.4f );
		
		
		 
	
	}
	
	public virtual  void heliReadyToFly() {

		heliArrival = false ;
	
	}


	public virtual  void HeliSecondPoint() {
		
	}
	public virtual  void EnemiesJumpOut() {

		heliEnemiesJumpOut=true;
	}

	public virtual  void ShouldInstantiateHeliEnemy() {

	}
	
	
	
}
