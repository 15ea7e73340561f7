/*
 * A bullet that casts a ray of Raylength along its forward axis in Start and in every Update, acts
 * on the first collider hit, then destroys itself. RayShoot skips effects, damage and tag counters
 * when the hit object shares the bullet's tag, but still handles Enemy and Enemy2 and still
 * destroys the bullet. Hit counters are statics in HeliMainWingSpinMachineGun and HeliAI2, so all
 * bullets share them and the kill happens on whichever hit reaches the limit.
 */
using UnityEngine;
[System.Serializable]

public class Bullet : MonoBehaviour {
	/// <summary>
	/// Parallel to HitTagLists: entry i is the effect spawned when the hit collider's tag equals
	/// HitTagLists[i]; both arrays must have the same length or no effect spawns.
	/// </summary>
	public GameObject[] ParticleHit;
	public string[] HitTagLists;
	public int LifeTime = 3;
	public int Raylength = 100;
	public int Damage = 100;
	public int ForceHit =1000;
	/// <summary>
	/// Effect used for non-final hits on HeliMainWingSpinMachineGun targets and for the final blast
	/// of HeliAI2 targets and drums.
	/// </summary>
	public GameObject explosionPrefab;
	
	/// <summary>
	/// Final blast for targets counted in HeliMainWingSpinMachineGun, kept for 15 s, or 25 s for
	/// "hh".
	/// </summary>
	public GameObject prefabexplosion;

	
	/// <summary>
	/// Per-bullet gate for spawning an Enemy2 ragdoll.
	/// </summary>
	bool  instRagDoll = true;


	public GameObject enemyRegdollPrefab;
	public AudioClip explosionSound;

	public void HitTarget(Collider collision)
	{
		// Only objects with a DamageManager take damage; the push is the bullet's forward
		// direction scaled by 50.
		if (collision.gameObject.GetComponent(typeof (DamageManager)))
			((DamageManager)collision.gameObject.GetComponent(typeof (DamageManager))).ApplyDamage(Damage,transform.forward*50);
			
	}
	
	// Use this for initialization
	 public virtual	void Start () {
		RayShoot();
		// The delay is in seconds, so with LifeTime 3 the bullet is removed 3 s later even if no
		// ray ever hits.
		Destroy(gameObject,LifeTime);
	}
	
	// Update is called once per frame
	public virtual void Update () {

		RayShoot();

		// Keeps the ray pointing along the flight path, so a falling rigidbody bullet casts along
		// its curve rather than its launch direction.
		if(transform.rigidbody)
		transform.forward = Vector3.Normalize(transform.rigidbody.velocity);
				
	}
	//spawn instantiate gameobject berdasarkan tag yang di tembak
	
	public virtual void ParticleHitted(RaycastHit hit )
	{
		if ( ParticleHit.Length > 0 && HitTagLists.Length == ParticleHit.Length )
		{
			// index starts at 0, so a tag with no match uses ParticleHit[0]; example: tags
			// {"wall","metal"} and a hit on "wood" give index 0.
			int i=0;
			int index=0;
			for (i = 0 ; i <HitTagLists.Length ; i++ )
			{
				if ( hit.collider.tag == HitTagLists[i])	
				{index = i; break;}
				
			}
			GameObject effect = (GameObject)Instantiate(ParticleHit[index] ,hit.point,Quaternion.identity );
				effect.transform.forward = hit.normal ;
	
			
				Destroy(effect,1);
		}
	}
	
	public virtual void RayShoot(){
		RaycastHit hit;


		// Only the first collider along the ray within Raylength counts; nothing happens this
		// frame if the ray misses.
		if ( Physics.Raycast(transform.position,transform.forward,out hit,Raylength) )
		{
			if(hit.collider )
			{
				//tembak seperti biasa
				if ( hit.collider.tag != gameObject.tag  ){
					ParticleHitted(hit);
					HitTarget(hit.collider);



				// The Apache, heli15, heli16 and bus counters live in HeliMainWingSpinMachineGun.
				// Each hit subtracts one and shows a 1 s smoke effect while the counter stays
				// above zero. At zero, the collider goes off so later rays pass through, the object
				// is removed after 0.4 s and 50 points are added.
				if(hit.collider.tag == "Apache1" ){

					print ("what the heck");

						HeliMainWingSpinMachineGun.heliHealth-- ;
					
					// Example: with 3 left, the hit leaves 2 and spawns smoke; with 1 left, it
					// leaves 0 and the else branch destroys the target.
					if(HeliMainWingSpinMachineGun.heliHealth > 0 ){
						
						GameObject smoke=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(smoke, 1);

							print ("smoke");
						
					}
					else{
						

						GameObject explosion=(GameObject)Instantiate( prefabexplosion,hit.point,transform.rotation );
						Destroy(explosion, 15);
						Destroy(hit.collider.gameObject, 0.4f );
						// Turning the collider off at once stops further rays hitting it during
						// the 0.4 s delay, each of which would add another 50.
						hit.collider.enabled = false;
						GameController.score += 50;

					}
				}



				if(hit.collider.tag == "Apache2" ){
					
					print ("what the heck");
					
					HeliMainWingSpinMachineGun.heliHealth2-- ;
					
					if(HeliMainWingSpinMachineGun.heliHealth2 > 0 ){
						
						GameObject smoke=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(smoke, 1);
						
						print ("smoke");
						
					}
					else{
						
						
						GameObject explosion=(GameObject)Instantiate( prefabexplosion,hit.point,transform.rotation );
						Destroy(explosion, 15);
						Destroy(hit.collider.gameObject, 0.4f );
						hit.collider.enabled = false;
				
						GameController.score += 50;

					}
				}
				
				
				// Same pattern as above but without a score award, and the blast lasts 25 s.
				if(hit.collider.tag == "hh" ){
					
					print ("what the heck");
					HeliMainWingSpinMachineGun.heliHealth3 -- ;
					
					if(HeliMainWingSpinMachineGun.heliHealth3 > 0 ){
						
						GameObject smoke=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(smoke, 1);
						
						print ("smoke");
						
					}
					else{
						
						
						GameObject explosion=(GameObject)Instantiate( prefabexplosion,hit.point,transform.rotation );
						Destroy(explosion, 25);
						Destroy(hit.collider.gameObject, 0.4f );
						hit.collider.enabled = false;

					}
				}




				// Heli 15 health
				if(hit.collider.tag == "heli15" ){
					
					print ("what the heck");
					
					HeliMainWingSpinMachineGun.heliHealth15 -- ;
					
					if(HeliMainWingSpinMachineGun.heliHealth15 > 0 ){
						
						GameObject smoke=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(smoke, 1);
						
						print ("smoke");
						
					}
					else{
						
						
						GameObject explosion=(GameObject)Instantiate( prefabexplosion,hit.point,transform.rotation );
						Destroy(explosion, 15);
						Destroy(hit.collider.gameObject, 0.4f );
						hit.collider.enabled = false;
						GameController.score += 50;

					}
				}



				if(hit.collider.tag == "heli16" ){



					
					print ("what the heck");
					
					HeliMainWingSpinMachineGun.heliHealth16 -- ;
					
					if(HeliMainWingSpinMachineGun.heliHealth16 > 0 ){
						
						GameObject smoke=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(smoke, 1);
						
						print ("smoke");
						
					}
					else{
						
						
						GameObject explosion=(GameObject)Instantiate( prefabexplosion,hit.point,transform.rotation );
						Destroy(explosion, 15);
						Destroy(hit.collider.gameObject, 0.4f );
						hit.collider.enabled = false;
						GameController.score += 50;

					}

				}


				if(hit.collider.tag == "bus" ){
					
					print ("what the heck");
					
					HeliMainWingSpinMachineGun.heliHealth21 -- ;
					
					if(HeliMainWingSpinMachineGun.heliHealth21 > 0 ){
						
						GameObject smoke=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(smoke, 1);
						
						print ("smoke");
						
					}
					else{
						
						
						GameObject explosion=(GameObject)Instantiate( prefabexplosion,hit.point,transform.rotation );
						Destroy(explosion, 15);
						Destroy(hit.collider.gameObject, 0.4f );
						hit.collider.enabled = false;
						GameController.score += 50;

					}
				}







			// HeliAI2 counters kill at zero or below, with explosionPrefab, a 0.7 s delay and no
			// score; HeliAI2.Start sets heliHealth4 to 5, so the fifth hit destroys heli1.
			if(hit.collider.tag == "heli1" ){
					
					print ("what the heck");
					
				       HeliAI2.heliHealth4 -- ;
					
				if(HeliAI2.heliHealth4 <= 0 ){
						
						GameObject explosion=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(explosion, 15);
						Destroy(hit.collider.gameObject, 0.7f );
						hit.collider.enabled = false;
						
					}
				}



			// HeliAI2.Start sets heliHealth5 and heliHealth6 to 9, so each boat takes nine hits.
			if(hit.collider.tag == "boat1" ){
					
					print ("what the heck");
					
				HeliAI2.heliHealth5 -- ;
					
				if(HeliAI2.heliHealth5 <= 0 ){
						
						GameObject explosion=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(explosion, 15);
					Destroy(hit.collider.gameObject, 0.7f );
					hit.collider.enabled = false;
						
					}
				}

			if(hit.collider.tag == "boat2" ){
					
					print ("what the heck");
					
				HeliAI2.heliHealth6 -- ;
					
				if(HeliAI2.heliHealth6 <= 0 ){
						
						GameObject explosion=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(explosion, 15);
					Destroy(hit.collider.gameObject, 0.7f );
					hit.collider.enabled = false;
						
					}
				}

			if(hit.collider.tag == "car3" ){
					
					print ("what the heck");
					
				HeliAI2.heliHealth7 -- ;
					
				if(HeliAI2.heliHealth7 <= 0 ){
						
						GameObject explosion=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(explosion, 15);
					Destroy(hit.collider.gameObject, 0.7f );
					hit.collider.enabled = false;

					}
				}

			if(hit.collider.tag == "police" ){
					
					print ("what the heck");
					
				HeliAI2.heliHealth8 -- ;
					
				if(HeliAI2.heliHealth8 <= 0 ){
						
						GameObject explosion=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(explosion, 15);
					Destroy(hit.collider.gameObject, 0.7f );
					hit.collider.enabled = false;
						
					}
				}

			if(hit.collider.tag == "heli2" ){
					
					print ("what the heck");
					
				HeliAI2.heliHealth9 -- ;
					
				if(HeliAI2.heliHealth9 <= 0 ){
						
						GameObject explosion=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(explosion, 15);
					Destroy(hit.collider.gameObject, 0.7f );
					hit.collider.enabled = false;
						
					}
				}

			// police2 has its own counter, heliHealth10, apart from heli2's heliHealth9.
			if(hit.collider.tag == "police2" ){
					
					print ("what the heck");
					
				HeliAI2.heliHealth10 -- ;
					
				if(HeliAI2.heliHealth10 <= 0 ){
						
						GameObject explosion=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
						Destroy(explosion, 15);
					Destroy(hit.collider.gameObject, 0.7f );
					hit.collider.enabled = false;
						
					}
				}
				
			// Drums have no counter and explode on the first hit.
			if(hit.collider.tag == "drum")				{
					
					GameObject explosion=(GameObject)Instantiate( explosionPrefab,hit.point,transform.rotation );
					Destroy(explosion, 15);
					Destroy(hit.collider.gameObject, 0.7f );
					hit.collider.enabled = false;
				}

				}

				
				// Enemy and Enemy2 are checked for every hit, even when the target shares the
				// bullet's tag.
				if (hit.collider.tag == "Enemy"){
					
					GameController.score  += 10;

					// Layer 12 and ClampForever make the death clip take precedence over lower
					// layers and hold its last frame until the object is removed 1.5 s later.
					hit.collider.gameObject.animation["soldierDieFront"].layer = 12;
					hit.collider.gameObject.animation["soldierDieFront"].wrapMode = WrapMode.ClampForever;
					hit.collider.gameObject.animation["soldierDieFront"].speed = 1.2f ;
					hit.collider.gameObject.animation.Play("soldierDieFront",PlayMode.StopAll);
					hit.collider.gameObject.collider.enabled = false;
					Destroy(hit.collider.gameObject, 1.5f );
					
				}
				// Unity destroys the object at the end of the frame, so the Enemy2 branch below
				// still runs.
				Destroy(gameObject );


				if (hit.collider.tag == "Enemy2"){

					GameController.score += 10;

					GameObject ragdoll = null;

					// While the flag is false, no ragdoll is spawned and ragdoll stays null. setFlag
					// re-arms it 2 s later.
					if(instRagDoll){



						// The ragdoll spawns at the hit point with the enemy's rotation and is
						// destroyed 3 s later.
						ragdoll = (GameObject)Instantiate(enemyRegdollPrefab,hit.point,hit.collider.gameObject.transform.rotation );
						resetFlag();
						Invoke("setFlag",2);
						
						
					}
					Destroy(hit.collider.gameObject);
					
					Destroy(ragdoll,3);
					
					Debug.Log ("Destroy ragdoll");
					
					
				}
				Destroy(gameObject );
				// Disabling the component stops Update from casting again before the end-of-frame
				// destroy, and the return ends this cast.
				enabled = false;
				return;
				
				
			}
			
		}
		
	}	 

	public virtual  void resetFlag() {



		instRagDoll = false;


	}

	/// <summary>
	/// Invoked by name 2 s after resetFlag; renaming this method breaks that Invoke string.
	/// </summary>
	public virtual void setFlag(){



		instRagDoll= true;
		

	}

}
