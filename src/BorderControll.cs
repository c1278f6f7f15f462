/*
 * Places the left and right objects on the screen's horizontal edges once at start, using world
 * coordinates from the main camera.
 */
using UnityEngine;

public class BorderControll : MonoBehaviour {
	public GameObject left;
	public GameObject right;
	private delegate void MoveTo();
	private float deltaX;
	private float m_left;
	private float m_right;
	public GameObject delta;
	// Use this for initialization
	void Start () {
		m_left=Camera.main.ScreenToWorldPoint(Vector3.zero).x;
		// Mirrors the left edge, so it matches the right edge only for a camera centred on x = 0.
		m_right=-m_left;


		MoveTo lim=new MoveTo(LeftLimitation);
		lim+=new MoveTo(RightLimitation);
		lim();

	}



	private void LeftLimitation(){
		left.transform.position=new Vector3(m_left,0);
	}

	private void RightLimitation(){
		right.transform.position=new Vector3(m_right,0);
	}

	
}
