/*
 * Handles input in the puzzle scene. Each frame it copies the two slot positions from g1 and g2,
 * which LevelControll sets. A press picks a piece by raycast, holding drags it, and release either
 * glides it into a matching slot or sends it back to where it was picked up. Escape runs the
 * interstitial check and loads Main.
 */
using UnityEngine;
public class MoveControll : MonoBehaviour {
	private Ray m_ray;
	private RaycastHit m_RaycastHit;
	private InpImage image;
	private Vector3 startPlace;
	private Vector3[] places;
	public static GameObject g1,g2;
	// Use this for initialization
	void Start () {
	
		places=new Vector3[2];
	}
	
	// Update is called once per frame
	void Update () {
		// g1 and g2 are read every frame, so a new level's slots take effect at once; both must be
		// set before the first frame.
		places[0]=g1.transform.position;
		places[1]=g2.transform.position;
		f_Click();
	}

	void f_Click(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			C_Start.f_StartInter();//запуск межстраничной рекламы
			Application.LoadLevel("Main");}
		if(Input.GetMouseButtonDown(0)){
			m_ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(m_ray,out m_RaycastHit,500)){
				// Every collider hit must carry InpImage; f_ScaleUp returns null for locked
				// pieces, so nothing gets dragged.
				image=m_RaycastHit.collider.GetComponent<InpImage>().f_ScaleUp();
				if(image!=null){
					LevelControll.PlayTapSound();
					startPlace=image.StartPlace;
				}
			}
		}
		if(Input.GetMouseButton(0)&&image!=null){
			image.f_Move();
			}
		if(Input.GetMouseButtonUp(0)&&image!=null){
			float deltaWin=.25f;
			bool si1=false;
			bool si2=false;
			for(int i=0;i<places.Length;i++){
				// A drop counts inside 0.25 of a slot on both axes and when slot name char 4
				// equals piece char 3; a slot at x 1 accepts 0.75–1.25.
				if(places[i].x-deltaWin<image.transform.position.x){
					if(places[i].x+deltaWin>image.transform.position.x){
						if(places[i].y-deltaWin<image.transform.position.y){
							if(places[i].y+deltaWin>image.transform.position.y){
								print(g1.name+ "  "+g2.name);
								if(i==0 && g1.name[3]==image.name[2])
									si1=true;
								if(i==1 && g2.name[3]==image.name[2])
									si2=true;

							}
						}
					}
				}
			}

			// Slot 0 wins if both match; a miss glides the piece back to the tray.
			if(si1)
				image.StartPlace=places[0];
			else if(si2)
				image.StartPlace=places[1];
				else 
				image.StartPlace=startPlace;

			// Clearing the held piece ends dragging until the next press.
			image=null;
		}
	}



}
