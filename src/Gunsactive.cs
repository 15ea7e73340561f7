using UnityEngine;

[System.Serializable]
public class Gunsactive : MonoBehaviour {

	// Use this for initialization
	static public bool bool11;
	public virtual  void Start () {

		// The flag is static, so every Gunsactive shares it, and each instance's Start clears it
		// again.
		bool11 = false;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	
	public virtual void OnTriggerEnter( Collider box   ){
		
		
		if ( box.gameObject.tag == "car"){


			// The flag turns true 9 seconds after entry. Each entry schedules another call, and
			// nothing cancels one that is already pending.
			Invoke ("boolAnim", 9);
				
				
			Debug.Log ("Working");

		}
		
		
	}


	public virtual  void boolAnim() {

		bool11 = true;
		print("AAAAAAAAAAAAAAAgia Hon");

	}
	

}
