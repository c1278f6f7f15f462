using UnityEngine;

/// <summary>
/// Holds no logic; it only marks an object.
/// </summary>
public class PlaceControll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
