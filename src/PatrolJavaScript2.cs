using UnityEngine;

// The second leg of the jeep's route.
[System.Serializable]
public class PatrolJavaScript2 : PatrolJavaScript {
}
