/*
 * Hides two assigned objects at Start; a "car"-tagged collider entering the trigger shows the
 * first at once and the second 7 s later through ShowSoldiers.
 */
using UnityEngine;

[System.Serializable]
public class HeliSoldierActive : MonoBehaviour {

	// Use this for initialization
	public  virtual void Start () {




		this.Truckactive.SetActive(false);
		Soldiers.SetActive (false);

		
	}
	
	// Update is called once per frame
	public  virtual void Update () {
	
	}

	public GameObject Truckactive;
	public GameObject Soldiers;


	public  virtual void  OnTriggerEnter( Collider box   ){

		

		if ( box.gameObject.tag == "car"){

			this.Truckactive.SetActive(true);

			// Invoked by name; renaming ShowSoldiers breaks this call.
			Invoke ("ShowSoldiers",7);
			
			
		}
	}


	public  virtual void ShowSoldiers() {

	

		Soldiers.SetActive (true);
	}
}
