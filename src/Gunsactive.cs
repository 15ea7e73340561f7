/*
 * Sets the shared static isGunActive to false at Start and to true 9 s after a "car"-tagged
 * collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class Gunsactive : MonoBehaviour {

	// Use this for initialization
	static public bool isGunActive;
	public virtual  void Start () {

		isGunActive = false;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	
	public virtual void OnTriggerEnter( Collider box   ){
		
		
		if ( box.gameObject.tag == "car"){


			// Each entry schedules its own call.
			Invoke ("SetGunActive", 9);
				
				
			Debug.Log ("Working");

		}
		
		
	}


	public virtual  void SetGunActive() {

		isGunActive = true;
		print("AAAAAAAAAAAAAAAgia Hon");

	}
	

}
