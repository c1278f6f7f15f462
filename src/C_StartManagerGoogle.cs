/*
 * Keeps its object across scene loads; when isManager is set, it loads scene 1 right away.
 */
using UnityEngine;

public class C_StartManagerGoogle : MonoBehaviour {
	public bool isManager=false;
	void Awake () {
		  DontDestroyOnLoad(this);
		if(isManager)
			Application.LoadLevel(1);
	}
}
