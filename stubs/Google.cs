// Stand-ins for Google's services, which are not rebuilt here: ManagerGoogle (AdMob, Play billing,
// Play services) and GAB (Google Analytics). They print what they are asked; billing has nothing paid.
using UnityEngine;
using static UnityEngine.MonoBehaviour;

namespace Ralvoro.Google.Billing {
	public static class ManagerGoogle {
		static bool ms_InterLoaded;

		public static void f_BillingInit(){print("billing: started, nothing purchased");}
		public static void f_ServiceInit(){print("play services: set up");}
		public static void f_ServiceStart(){print("play services: started");}
		public static void f_InterInit(){print("ads: interstitial set up");}
		public static void f_BannerInit(){print("ads: banner set up");}
		public static void f_InterLoad(){
			ms_InterLoaded=true;
			print("ads: interstitial loaded");
		}
		/// <summary>Shows only an interstitial that was loaded, and uses it up.</summary>
		public static void f_InterShow(){
			print(ms_InterLoaded ? "ads: interstitial shown" : "ads: no interstitial loaded");
			ms_InterLoaded=false;
		}
		public static void f_InterQuit(int admob){
			print("ads: quit (admob "+admob+")");
			Application.Quit();
		}
	}
}

public static class GAB {
	public static void f_Track_Session(bool start){print("analytics: session "+(start ? "started" : "ended"));}
	public static void f_Track_ScreenMain(){print("analytics: main screen");}
}
