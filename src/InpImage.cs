/*
 * Makes a draggable puzzle piece. It remembers its start position, enlarges when picked, and eases
 * toward the pointer while dragged. Assigning StartPlace glides it to a target; reaching any
 * target other than the start counts as a placement that hides the piece and lights its slot.
 * After each glide it checks whether the level is complete.
 */
using UnityEngine;
using System.Collections;

public class InpImage : MonoBehaviour {
	public bool m_SetInTrue=false;
    private Vector3 toStart;
    // Use this for initialization
    void Start()
    {
        toStart = transform.position;
    }

	// Update is called once per frame
	void Update () {
	}

	public Vector3 StartPlace{
		get{
			return toStart;}
		set{
			// The setter stores nothing; it starts a glide to the value, and the getter keeps
			// returning the position from Start.
			StartCoroutine(_moveTo(value));}
	}

	IEnumerator _moveTo(Vector3 m_Target){
		// Moves 10 units per second until within 0.1, then snaps; a piece 2 units away glides
		// about 0.19 s first.
		while(Mathf.Abs(Vector3.Distance(m_Target,transform.position))>0.1f){
			transform.position=Vector3.MoveTowards(transform.position,m_Target,Time.deltaTime*10);
			yield return null;
			}
		transform.position=m_Target;
        // Arriving back at the start resets scale to 0.8; any other target counts as a correct
        // placement.
        if (toStart == m_Target)
        {
            transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }
        else
            OnPlace();
        print(LevelControll.IsReady());
		// Runs after every glide, including returns; once two pieces are placed the win sequence
		// starts.
		if (LevelControll.IsReady())
			LevelControll.NewLevel();
	}

	public InpImage f_ScaleUp(){
		// A piece with m_SetInTrue can't be picked up; the null return tells MoveControll nothing
		// is held.
		if(m_SetInTrue)
			return null;
		// A glide still under way stops, so it does not pull against the drag.
		StopAllCoroutines();
		transform.localScale=new Vector3(1.2f,1.2f,1);
		transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		return this;
	}	
	public void f_Move(){
		Vector3 pointer=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position=Vector3.Lerp(transform.position,new Vector3(pointer.x,pointer.y,transform.position.z),Time.deltaTime*10);
	}

	private void OnPlace(){///если картинка установлена правильно
		LevelControll.PlayPutSound();
		LevelControll.inPlace++;
		transform.localScale=new Vector3(0.8f,0.8f,-0.5f);
        transform.position = toStart;
		gameObject.SetActive(false);
        // The third character of the piece name picks the slot; a piece named in1 would light
        // ptr1.
        SpriteRenderer slot = LevelControll.CurrentLevel.transform.Find("ptr" + name[2]).GetComponent<SpriteRenderer>();
		slot.color=new Color(255,255,255);

	}

}
