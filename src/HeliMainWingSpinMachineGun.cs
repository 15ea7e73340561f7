using UnityEngine;

[System.Serializable]
public class HeliMainWingSpinMachineGun : MonoBehaviour {

	/// <summary>
	/// Hit counters that Bullet reads: Apache1, Apache2, hh, heli15, heli16 and bus. They are
	/// static, so Start sets them again on every level load.
	/// </summary>
	static public int heliHealth;
	static public int heliHealth2;
	static public int heliHealth3;
	static public int heliHealth15;
	static public int heliHealth16;
	static public int heliHealth21;

	public virtual void Start () {

		heliHealth=5;
		heliHealth2=5;
		heliHealth3=5;
		heliHealth15=5;
		heliHealth16=5;
		heliHealth21=5;
	}
}
