using UnityEngine;

[System.Serializable]
public class SecondEnemy : MonoBehaviour {

	// The flag is static, so Start clears it again on every level load.
	static public bool EnemyActive_bool;

	public GameObject enemy;

	public virtual void Start () {

		EnemyActive_bool = false;
		enemy.SetActive (false);
	}

	public virtual void OnTriggerEnter( Collider box   ){

		if ( box.gameObject.tag == "car"){

			enemy.SetActive (true);
			EnemyActive_bool = true;
		}
	}
}
