/*
 * Toggles all game audio through AudioListener.volume and swaps the button sprite to match; sound
 * starts on, and each call flips it.
 */
using UnityEngine;

public class C_SoundCheck : MonoBehaviour {
	public SpriteRenderer ms_SpriteRenderer;
	public Sprite ms_On,ms_Off;
	private bool sound=true;
	// Use this for initialization
	void Start () {
		
	}
	
	public void f_soundCheck () {
		sound=sound ? false : true;
		if(sound)
		{//включен
			AudioListener.volume=1;
			ms_SpriteRenderer.sprite=ms_On;
		}
		if(!sound)
		{//выключен
			ms_SpriteRenderer.sprite=ms_Off;
			AudioListener.volume=0;
		}
	}
}
