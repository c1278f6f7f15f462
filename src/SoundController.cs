/*
 * Keeps this object's AudioSource in a static field so mPlay needs no instance; Volume reads and
 * writes that source.
 */
using UnityEngine;
public class SoundController : MonoBehaviour {
	public static AudioSource Sound;

	public float Volume {
		set{
			Sound.volume=value;}
		get{
			return Sound.volume;}
		
	}
	// Use this for initialization
	void Start () {
		Sound=audio;
	}
	public static void mPlay(){
		Sound.Play();
	}
	public  void mPause(){
		Sound.Pause();
	}
}
