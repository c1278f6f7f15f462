/*
 * Stores this object's AudioSource statically; mPlay and mPause drive it, and IsStop records the
 * last choice.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
	public static AudioSource Music;
	public static bool IsStop=false;
	// Use this for initialization
	void Start () {
		Music=audio;
	
	
	}
	
	public void mPlay(){
		IsStop=false;
		Music.Play();
		}
	public void mPause(){
		IsStop=true;
		Music.Pause();
		}
}
