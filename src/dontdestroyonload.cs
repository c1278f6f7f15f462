using UnityEngine;

public class dontdestroyonload : MonoBehaviour {
   static int instanceCount = 0;
	
	void Awake () {
	instanceCount++;
		// Allows up to two surviving copies; any extra is destroyed on arrival.
		if(instanceCount > 2) {	
		Destroy(this.gameObject);
			instanceCount--;
		return;
		}
	  DontDestroyOnLoad(this);
	}
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
