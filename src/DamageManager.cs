using UnityEngine;

[System.Serializable]
public class DamageManager : MonoBehaviour {

	public int HP = 100;

	// The damage comes off HP and the push is added to the rigidbody's velocity; the object
	// goes once HP is 0 or below.
	public virtual void ApplyDamage( int damage, Vector3 push ){

		HP -= damage;
		if (rigidbody)
			rigidbody.velocity += push;
		if (HP <= 0)
			Destroy (gameObject);
	}
}
