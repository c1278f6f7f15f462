using UnityEngine;
using System.Collections;

/// <summary>
/// Scene fader: the black SpriteRenderer on this object clears as a scene starts and darkens
/// before the next one loads, about one second each way.
/// </summary>
public class C_Zatemnenie : MonoBehaviour {

	public void f_StarScene(){
		StartCoroutine(f_Fade(1,0,-1));
	}

	public void f_EndLvl(int m_Level){
		StartCoroutine(f_Fade(0,1,m_Level));
	}

	IEnumerator f_Fade(float m_From,float m_To,int m_Level){
		SpriteRenderer mc_Sprite=GetComponent<SpriteRenderer>();
		for(float m_Time=0;m_Time<1;m_Time+=Time.deltaTime){
			mc_Sprite.color=new Color(0,0,0,Mathf.Lerp(m_From,m_To,m_Time));
			yield return null;
		}
		mc_Sprite.color=new Color(0,0,0,m_To);
		// A negative level only fades in.
		if(m_Level>=0)
			Application.LoadLevel(m_Level);
	}
}
