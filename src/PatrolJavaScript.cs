using UnityEngine;

[System.Serializable]
public class PatrolJavaScript : MonoBehaviour {

	public Transform[] waypoints;
	public float speed = 10;
	private int current;

	// Moves toward the current waypoint while enabled, goes on to the next on reaching it and
	// stops at the last.
	public virtual void Update () {

		if (current >= waypoints.Length)
			return;
		Vector3 way = waypoints[current].position - transform.position;
		float step = speed * Time.deltaTime;
		if (way.magnitude <= step) {
			transform.position = waypoints[current].position;
			current++;
		}
		else
			transform.position += way.normalized * step;
	}
}
