/*
 * Runs the main menu. A press raycasts for a collider tagged menuItems and shrinks that button.
 * The matching release grows it back and turns the returned ButtonType into an action: opening
 * store pages, toggling sound, quitting with an interstitial, or loading the game scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Ralvoro.Google.Billing;
public class C_MainMenu : MonoBehaviour {
	public C_Zatemnenie mc_Dark;
	private C_ButtonType mc_ButType;
	/// <summary>
	/// Maps key 0 to scene build index 2; ePlay loads that entry, so Start must add it before any
	/// Play click.
	/// </summary>
	private Dictionary<int,int> md_LoadScenes=new Dictionary<int,int>();
	// Use this for initialization
	void Start () {
		mc_Dark.f_StarScene();
		ManagerGoogle.f_InterLoad();
		md_LoadScenes.Add(0,2);
	}
	
	// Update is called once per frame
	void Update () {
		f_Click ();
	}

	
	
	void f_Click ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape calls f_InterShow and then f_InterQuit with the stored admob flag, which
			// C_Start sets to 1 when it is absent.
			ManagerGoogle.f_InterShow();ManagerGoogle.f_InterQuit(PlayerPrefs.GetInt("admob"));
		}
		if (Input.GetMouseButtonDown(0))
		{
			f_GetItem();
		}
		// A release acts only if the press landed on a menu item. The stored button is cleared
		// only after f_ButClick, because the eSound case still reads it there.
		if(Input.GetMouseButtonUp(0)&&mc_ButType!=null)
		{
			f_ButClick(mc_ButType.f_StartScaleUp());
			mc_ButType=null;
		}
	}
	void f_GetItem ()
	{
		Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit Hit;
		// The ray reaches 50 units; a miss or an untagged hit leaves mc_ButType as it was.
		if(Physics.Raycast(ray,out Hit,50)&&Hit.collider.CompareTag("menuItems"))
		{
			mc_ButType=Hit.collider.GetComponent<C_ButtonType>().f_StartScaleDown();
		}
	}
	void f_ButClick(C_Enums.ButtonType me_But)
	{
		switch(me_But)
		{
		case C_Enums.ButtonType.eBack:
			print(C_Enums.ButtonType.eBack);
			break;
		case C_Enums.ButtonType.eExit:
			print(C_Enums.ButtonType.eExit);
			ManagerGoogle.f_InterShow();ManagerGoogle.f_InterQuit(PlayerPrefs.GetInt("admob"));
			break;
		case C_Enums.ButtonType.eMenu:
			print(C_Enums.ButtonType.eMenu);
			break;
		case C_Enums.ButtonType.ePro:
			Application.OpenURL("market://details?id=");
			print(C_Enums.ButtonType.ePro);
			break;
		case C_Enums.ButtonType.ePlay:
		//Инициализация межстраничной рекламы при выделении кружка Game Start
			ManagerGoogle.f_InterLoad();
			print(C_Enums.ButtonType.ePlay);
			Application.LoadLevel(md_LoadScenes[0]);
			break;
		case C_Enums.ButtonType.eSite:
			print(C_Enums.ButtonType.eSite);
			Application.OpenURL("market://search?q=pub:%22Northwind Games%22");
			break;
		case C_Enums.ButtonType.eRate:
			print(C_Enums.ButtonType.eRate);
			Application.OpenURL("market://details?id=com.example.app");
			break;
		case C_Enums.ButtonType.eSound:
			print(C_Enums.ButtonType.eSound);
			mc_ButType.GetComponent<C_SoundCheck>().f_soundCheck();
			break;
		default:
			print("default");
			break;
		}
	}
	void f_ChoiseGame()
	{

	}
}
