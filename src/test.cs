using UnityEngine;

/// <summary>
/// Holds one inspector-set integer; both frame methods are empty.
/// </summary>
public class test : MonoBehaviour {
	
	public int i;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
