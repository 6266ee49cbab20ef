using UnityEngine;
using GooglePlayGames;

public class gameServicesInitializer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Runs once when this object starts. The result is only logged.
		PlayGamesPlatform playGamesPlatform = PlayGamesPlatform.Activate ();
		if (playGamesPlatform != null) {
			Debug.Log ("g+ game service Activated");
		}
		else {
			Debug.Log("g+ game service is null");
		}
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
