using UnityEngine;

/// <summary>
/// Holds PalyerPositions. Start and Update do nothing.
/// </summary>
public class GameControlller : MonoBehaviour {
	public GameObject[] PalyerPositions;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
