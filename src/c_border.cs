/*
 * Places the object once at start according to me_side, using the screen's lower-left corner in
 * world space. The right edge is that corner's x negated. Off-scene sides sit beyond an edge by
 * the object's horizontal gap to delta.
 */
using UnityEngine;

public class c_border : MonoBehaviour {
	public enum borderSide{left,right,center,leftOffScene,rightOffScene}
	public borderSide me_side;
	public GameObject delta;
	private float deltaX;
	private float m_left;
	private float m_right;
	// Use this for initialization
	void Start () {
		Vector3 lowerLeft=Camera.main.ScreenToWorldPoint(Vector3.zero);		
		m_left=Camera.main.ScreenToWorldPoint(Vector3.zero).x;
		m_right=-m_left;
		// Measured before any move. With the object at x 3, delta at 5 and the left edge at -4,
		// leftOffScene ends at x -6.
		deltaX=Mathf.Abs(gameObject.transform.position.x-delta.transform.position.x);
		// Every side but left first moves to the mirrored edge; the later checks then override
		// that for center and the off-scene sides.
		if(me_side==borderSide.left)
			transform.position=new Vector3(lowerLeft.x,transform.position.y,transform.position.z);
		else
			transform.position=new Vector3(lowerLeft.x*-1,transform.position.y,transform.position.z);
		if(me_side==borderSide.center)
			transform.position=new Vector3(lowerLeft.x,lowerLeft.y,transform.position.z);
		if(me_side==borderSide.leftOffScene)
			transform.position=new Vector3(m_left-deltaX,transform.position.y,transform.position.z);
		if(me_side==borderSide.rightOffScene)
			transform.position=new Vector3(m_right+deltaX,transform.position.y,transform.position.z);

	}
}
