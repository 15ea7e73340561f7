/*
 * Hides two assigned objects at Start and shows both when a collider tagged "car" enters this
 * trigger.
 */
using UnityEngine;

[System.Serializable]
public class Apacheactive : MonoBehaviour {


  
	// Use this for initialization
	public void Start () {

		this.Truckactive.SetActive (false);
		Truckactive2.SetActive (false);
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public GameObject Truckactive;
	public GameObject Truckactive2;

	public virtual void OnTriggerEnter( Collider box   ){


		if ( box.gameObject.tag == "car"){


			// Nothing here hides them again, so later entries change nothing.
			this.Truckactive.SetActive(true);
			Truckactive2.SetActive (true);
			
			
		}
	

	}






}
