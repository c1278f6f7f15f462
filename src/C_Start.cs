/*
 * Boot scene: it starts analytics and Google services and sets admob to 1 if absent, creating ads
 * when it is 1, then fades in and calls f_EndLvl(1) after two seconds.
 */
using UnityEngine;
using Ralvoro.Google.Billing;
public class C_Start : MonoBehaviour {
	public C_Zatemnenie mc_Dark;
	public static float m_InterTime=0;
	// Use this for initialization
	void Start () {
		m_InterTime=Time.time;
		GAB.f_Track_Session(true);
		GAB.f_Track_ScreenMain();
		ManagerGoogle.f_BillingInit();
		ManagerGoogle.f_ServiceInit();
		ManagerGoogle.f_ServiceStart();
		if(!PlayerPrefs.HasKey("admob"))
			PlayerPrefs.SetInt("admob",1);
		if(PlayerPrefs.GetInt("admob")==1)
		{
			ManagerGoogle.f_InterInit();
			ManagerGoogle.f_BannerInit();
		}

		mc_Dark.f_StarScene();
		Invoke("f_LoadGame",2);
	}
	private void f_InitGame()
	{

	}
	private void f_LoadGame ()
	{
		mc_Dark.f_EndLvl(1);
	}
	public static void f_StartInter()
	{
		// Gates interstitials to one per 90 seconds: with m_InterTime at 10, a call at 95 does
		// nothing and one at 101 shows an ad.
		if(m_InterTime+90<Time.time)
		{
			print("interstart");
			m_InterTime=Time.time;
			ManagerGoogle.f_InterLoad();
			ManagerGoogle.f_InterShow();
			ManagerGoogle.f_InterLoad();
		}
	}
}
