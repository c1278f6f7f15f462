/*
 * Groups enums for menu button kinds, languages, voice lines and goods; the class has nothing
 * besides these nested types.
 */
using UnityEngine;

public class C_Enums : MonoBehaviour {
	/// <summary>
	/// eEmpty has no case of its own in C_MainMenu.f_ButClick and falls to the default branch.
	/// </summary>
	public enum ButtonType{eEmpty,ePlay,eSite,eRate,ePro,eMenu,eBack,eSound,eExit};
	public enum Local{ENG,ISP,ITAL,GER,POL,PORT,RUS,FRA,GRES,CHI,CHE,DAU,none};
	public enum Voises{GazelSay,SusiSay1_0,PeppaSay1_0,SysiSay1_1,PeppaWeareHave,SusiNoButhave,SusiYep,PeppaPay,PeppaCoins,PeppaThanks0,PeppaThanks1,peppaNext}
	public enum CharVoises{iCan,HowMauch,ThanksPeppa}
	public enum Goods{orange,apple,ball,banana,car,crown,cucumber,dinosaur,drum,horse,jokeBox,kettle,lemon,pineapple,plane,ship,spagetti,teddybear,tomato,rocket}
}
