using UnityEngine;

/// <summary>
/// Holds PalyerPositions. Start and Update do nothing.
/// </summary>
public class playerPositionHoldar : MonoBehaviour {
	public GameObject[] PalyerPositions;
	public bool Next_Level;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
