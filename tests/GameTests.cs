/*
 * Drives the scenes that Program builds through the same typed commands, then checks what is
 * printed and the state of named objects. The constructor sends all console output into m_Out,
 * empties the engine's object and scene lists and registers the three scenes again, so each test
 * starts with indices 0 to 2 and no kept objects. f_Play clears the captured text, loads a scene
 * and spends one frame so the load runs before its commands; f_Out hands back and clears what was
 * printed since. Parallel runs are turned off because every test shares the static state of Engine
 * and Console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>What the game does, through the scenes that host/ builds, fed with the typed commands of host/.</summary>
public class GameTests {
	/// <summary>
	/// Collects everything the game prints, read back by f_Out.
	/// </summary>
	readonly StringWriter m_Out=new StringWriter();

	public GameTests(){
		Console.SetOut(m_Out);
		Engine.objects.Clear();
		Engine.scenes.Clear();
		Program.f_Scenes();
		// A fresh run: no copies kept from an earlier test.
		typeof(dontdestroyonload).GetField("instanceCount",BindingFlags.NonPublic|BindingFlags.Static).SetValue(null,0);
	}

	void f_Play(int scene,params string[] commands){
		f_Out();
		Application.LoadLevel(scene);
		// One frame: the pending scene loads, then Awake, Start and Update run.
		f_Do("wait 0.02");
		f_Do(commands);
	}
	void f_Do(params string[] commands){
		foreach(string command in commands)
			Program.f_Do(command);
	}
	void f_Drag(int fromX,int fromY,int toX,int toY){
		// Presses at the start, jumps to the target, holds for 50 frames, then releases there.
		f_Do("down "+fromX+" "+fromY,"move "+toX+" "+toY,"wait 1","up "+toX+" "+toY);
	}
	/// <summary>What was printed since the last call.</summary>
	string f_Out(){
		string text=m_Out.ToString().Replace(Environment.NewLine,"\n");
		m_Out.GetStringBuilder().Clear();
		return text;
	}
	static GameObject f_Find(string name){
		// Takes the last match, since an object from an earlier load or a copy can share the name;
		// the newest one is found.
		return Engine.objects.Last(g=>g.name==name);
	}
	/// <summary>The pictures shown over that many wins in a row, each with its own piece sprites.</summary>
	List<GameObject> f_Shown(int count){
		List<GameObject> shown=new List<GameObject>();
		for(int i=0;i<count;i++){
			GameObject level=LevelControll.CurrentLevel;
			shown.Add(level);
			// For picture l3, the piece in2 must show Cats/l3/ptr2.
			Assert.Equal("Cats/"+level.name+"/ptr2",f_Find("in2").GetComponent<SpriteRenderer>().sprite.name);
			LevelControll.NewLevel();
			// Slightly more than the four seconds after which the next picture appears.
			f_Do("wait 4.1");
		}
		return shown;
	}
	static string f_Pixel(GameObject g){
		// Converts world units to pixels with the stub camera, so in1 at (-3,-3) gives 256 96.
		return (int)(400+48*g.transform.position.x)+" "+(int)(240+48*g.transform.position.y);
	}
	static SpriteRenderer f_Slot(GameObject level,string name){
		return level.transform.Find(name).GetComponent<SpriteRenderer>();
	}

	[Fact]
	public void Launch_StartsServicesFadesAndLoadsMenuAfterTwoSeconds(){
		PlayerPrefs.SetInt("admob",1);
		f_Play(0,"wait 0.5");
		Assert.Equal("scene: Start loaded\nanalytics: session started\nanalytics: main screen\nbilling: started, nothing purchased\nplay services: set up\nplay services: started\nads: interstitial set up\nads: banner set up\n",f_Out());
		// Half a second into the one-second fade-in, the dark is about half clear.
		Assert.InRange(f_Find("Dark").GetComponent<SpriteRenderer>().color.a,0.3f,0.7f);
		f_Do("wait 1");
		Assert.Equal(0,f_Find("Dark").GetComponent<SpriteRenderer>().color.a);
		f_Do("wait 1");
		// About 2.5 seconds in, the dark is half back while scene 0 is still loaded.
		Assert.InRange(f_Find("Dark").GetComponent<SpriteRenderer>().color.a,0.3f,0.7f);
		Assert.Equal(0,Application.loadedLevel);
		f_Do("wait 0.6");
		Assert.Equal("Main",Application.loadedLevelName);
		// A stored 0 is kept, and sets up no ads.
		PlayerPrefs.SetInt("admob",0);
		f_Play(0);
		Assert.DoesNotContain("ads:",f_Out());
		Assert.Equal(0,PlayerPrefs.GetInt("admob"));
	}

	[Fact]
	public void GoogleManager_SurvivesLoadsAndAsManagerOpensMenuAtOnce(){
		f_Play(0,"wait 3.2");
		Assert.Equal("Main",Application.loadedLevelName);
		Assert.NotNull(f_Find("GoogleManager").GetComponent<C_StartManagerGoogle>());
		// Registered fourth, so it loads as index 3.
		Engine.scenes.Add(new("Manager",()=>new GameObject("Manager").AddComponent<C_StartManagerGoogle>().isManager=true));
		f_Play(3,"wait 0.02");
		Assert.Equal("Main",Application.loadedLevelName);
	}

	[Fact]
	public void Menu_ButtonsShrinkOnPressAndActOnRelease(){
		// 400 336 is the Play button at (0,2).
		f_Play(1,"down 400 336");
		Assert.Equal(0.9f,f_Find("Play").transform.localScale.x,3);
		Assert.Equal("scene: Main loaded\nads: interstitial loaded\n",f_Out());
		f_Do("up 400 336");
		Assert.Equal(1,f_Find("Play").transform.localScale.x);
		f_Do("wait 0.02");
		Assert.StartsWith("ads: interstitial loaded\nePlay\nscene: Game loaded\n",f_Out());
		// 400 240 is the origin, where no button is placed, so only the second press, on Rate at
		// (0,-1), acts.
		f_Play(1,"down 400 240","up 400 240","down 400 192","up 400 192");
		Assert.Equal("scene: Main loaded\nads: interstitial loaded\neRate\nurl: market://details?id=com.example.app\n",f_Out());
		// 592 72 is Exit at (4,-3.5).
		f_Do("down 592 72","up 592 72");
		Assert.StartsWith("eExit\nads: interstitial shown\nads: quit",f_Out());
		f_Do("key Escape");
		Assert.StartsWith("ads: no interstitial loaded\nads: quit",f_Out());
	}

	[Fact]
	public void SoundButton_EachPressMutesOrRestoresAndSwapsSprite(){
		// 208 72 is the Sound button at (-4,-3.5).
		f_Play(1,"down 208 72","up 208 72");
		Assert.Equal(0,AudioListener.volume);
		Assert.Equal("SoundOff",f_Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
		f_Do("down 208 72","up 208 72");
		Assert.Equal(1,AudioListener.volume);
		Assert.Equal("SoundOn",f_Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void Pictures_RandomWithoutRepeatUntilAllTenWereShown(){
		f_Play(2);
		Assert.Equal(10,f_Shown(10).Select(l=>l.name).Distinct().Count());
		// With more than ten levels, the later ones are shown too.
		Engine.scenes.Add(new("Twelve",()=>{
			Engine.scenes[2].Value();
			LevelControll control=f_Find("Level").GetComponent<LevelControll>();
			// The two extra pictures reuse the names of l0 and l1, so the count below compares
			// objects, not names.
			control.Levels=control.Levels.Concat(control.Levels.Take(2).Select(l=>{
				GameObject level=new GameObject(l.name);
				foreach(string slot in new[]{"ptr1","ptr2"})
					new GameObject(slot).AddComponent<SpriteRenderer>().transform.parent=level.transform;
				level.SetActive(false);
				return level;
			})).ToArray();
		}));
		f_Play(3);
		Assert.Equal(12,f_Shown(12).Distinct().Count());
	}

	[Fact]
	public void Pieces_GlideIntoTheirOwnSlotOnlyAndElseBackToTheTray(){
		f_Play(2);
		f_Out();
		// Grabs in1 at 256 96 and moves it over ptr1 at (-2,1), which is pixel 304 288.
		f_Do("down 256 96","move 304 288");
		GameObject in1=f_Find("in1");
		Assert.Equal(1.2f,in1.transform.localScale.x);
		Assert.InRange(in1.transform.position.x,-2.9f,-2.1f);
		f_Do("wait 1","up 304 288");
		Assert.Equal("sound: TapSound plays\nptr1  ptr2\nsound: PutSound plays\nFalse\n",f_Out());
		Assert.False(in1.activeSelf);
		Assert.True(f_Slot(LevelControll.CurrentLevel,"ptr1").color.r>=1);
		// Grabbed again while it glides back, a second miss still takes it to the tray
		f_Drag(544,96,304,288);
		GameObject in2=f_Find("in2");
		f_Do("wait 0.2");
		// Reads its pixel part way through the glide back, so it can be grabbed again there.
		string at=f_Pixel(in2);
		f_Do("down "+at,"up "+at,"wait 1");
		Assert.Equal(new Vector3(3,-3),in2.transform.position);
		Assert.Equal(0.8f,in2.transform.localScale.x);
		Assert.Equal(0,f_Slot(LevelControll.CurrentLevel,"ptr2").color.r);
		// and a drop on its own slot still places it.
		f_Drag(544,96,304,288);
		f_Do("wait 0.2");
		// 496 288 is its own slot, ptr2 at (2,1).
		f_Do("down "+f_Pixel(in2),"move 496 288","wait 1","up 496 288","wait 1");
		Assert.False(in2.activeSelf);
	}

	[Fact]
	public void Win_SecondPiecePlaysThenNextPictureFourSecondsLater(){
		f_Play(2);
		GameObject level=LevelControll.CurrentLevel;
		f_Drag(256,96,304,288);
		f_Drag(544,96,496,288);
		Assert.EndsWith("True\nparticles: Particles play\nsound: WinSound plays\n",f_Out());
		f_Do("wait 3.9");
		Assert.True(level.activeSelf);
		f_Do("wait 0.2");
		Assert.False(level.activeSelf);
		Assert.Equal(0,f_Slot(level,"ptr1").color.r);
		Assert.Equal(0,f_Slot(level,"ptr2").color.r);
		Assert.NotEqual(level,LevelControll.CurrentLevel);
		Assert.True(LevelControll.CurrentLevel.activeSelf);
		Assert.True(f_Find("in1").activeSelf);
	}

	[Fact]
	public void Escape_InGameStartsPacedInterstitialAndReturnsToMenu(){
		// Runs 91 seconds, past the ninety-second pacing of interstitials.
		f_Play(2,"wait 91");
		f_Out();
		f_Do("key Escape","wait 0.02");
		Assert.StartsWith("interstart\n",f_Out());
		Assert.Equal("Main",Application.loadedLevelName);
	}

	[Fact]
	public void Interstitial_AtMostOncePerNinetySeconds(){
		// At 89 seconds it is still inside the ninety seconds, so nothing starts.
		f_Play(0,"wait 89");
		f_Out();
		C_Start.f_StartInter();
		Assert.Equal("",f_Out());
		f_Do("wait 1.1");
		C_Start.f_StartInter();
		C_Start.f_StartInter();
		Assert.Equal("interstart\nads: interstitial loaded\nads: interstitial shown\nads: interstitial loaded\n",f_Out());
	}

	[Fact]
	public void Borders_SitAtTheViewsEdgesOrPastThem(){
		f_Play(1);
		// This is half the view width: orthographic size 5 times 800/480 gives 25/3, about 8.33.
		Assert.Equal(-25f/3,f_Find("BorderLeft").transform.position.x,3);
		Assert.Equal(25f/3+1,f_Find("BorderRight").transform.position.x,3);
		f_Play(2);
		Assert.Equal(-25f/3,f_Find("Left").transform.position.x,3);
		Assert.Equal(25f/3,f_Find("Right").transform.position.x,3);
	}

	[Fact]
	public void Persistent_KeptAcrossLoadsAtMostTwoCopies(){
		f_Play(0,"wait 3.2");
		// The two kept objects are Music and Sound, and loading scene 0 again still leaves two.
		Assert.Equal(2,Engine.objects.Count(g=>g.GetComponent<dontdestroyonload>()!=null));
		f_Play(0);
		Assert.Equal(2,Engine.objects.Count(g=>g.GetComponent<dontdestroyonload>()!=null));
	}

	[Fact]
	public void MusicAndSound_PlayPauseAndVolume(){
		f_Play(0);
		f_Out();
		MusicController music=f_Find("Music").GetComponent<MusicController>();
		music.mPlay();
		Assert.False(MusicController.IsStop);
		music.mPause();
		Assert.True(MusicController.IsStop);
		SoundController sound=f_Find("Sound").GetComponent<SoundController>();
		sound.Volume=0.5f;
		Assert.Equal(0.5f,f_Find("Sound").GetComponent<AudioSource>().volume);
		SoundController.mPlay();
		sound.mPause();
		Assert.Equal("sound: Music plays\nsound: Music paused\nsound: Sound plays\nsound: Sound paused\n",f_Out());
	}
}
