// The host's part, which Unity plays for the game: builds the three scenes, loads scene 0 and feeds
// one command a line from standard input (down X Y, move X Y, up X Y, key NAME, wait SECONDS, look).
using System;
using UnityEngine;

/// <summary>
/// Last pointer position in screen pixels; commands without coordinates, such as key and wait,
/// reuse it for their frames.
/// </summary>
public static class Program {
	static Vector3 ms_Mouse;
	/// <summary>
	/// Button state that down and up set and every later frame repeats, so a wait after down keeps
	/// the button held without a new press.
	/// </summary>
	static bool m_Held;

	public static void Main(){
		f_Scenes();
		// Only records scene 0 as pending; the Step below loads it, so the scene exists before the
		// first typed command.
		Application.LoadLevel(0);
		Engine.Step();
		string line;
		// Ends at end of input or once Application.Quit has set Engine.quit.
		while(!Engine.quit&&(line=Console.ReadLine())!=null)
			f_Do(line);
	}

	/// <summary>What the scene files would hold.</summary>
	public static void f_Scenes(){
		// Scene indices follow the order of these Adds: Start is 0, Main is 1 and Game is 2, and
		// LoadLevel by index depends on that order.
		Engine.scenes.Add(new("Start",()=>{
			f_Camera();
			f_Add<C_Start>("Start",0,0).mc_Dark=f_Dark();
			f_Add<C_StartManagerGoogle>("GoogleManager",0,0);
			GameObject music=f_Add<AudioSource>("Music",0,0).gameObject;
			music.AddComponent<MusicController>();
			music.AddComponent<dontdestroyonload>();
			GameObject sound=f_Add<AudioSource>("Sound",0,0).gameObject;
			sound.AddComponent<SoundController>();
			sound.AddComponent<dontdestroyonload>();
		}));
		Engine.scenes.Add(new("Main",()=>{
			f_Camera();
			f_Add<C_MainMenu>("Menu",0,0).mc_Dark=f_Dark();
			// Positions are in world units. With the camera at the origin, 48 pixels a unit and
			// the screen centre at 400 240, Play at (0,2) is pixel 400 336, and its 2 by 1 box
			// spans pixels 352 to 448 across.
			f_Button("Play",0,2);
			f_Button("Site",-4,-1);
			f_Button("Rate",0,-1);
			f_Button("Pro",4,-1);
			f_Button("Exit",4,-3.5f);
			GameObject sound=f_Button("Sound",-4,-3.5f).gameObject;
			C_SoundCheck check=sound.AddComponent<C_SoundCheck>();
			check.ms_SpriteRenderer=sound.AddComponent<SpriteRenderer>();
			check.ms_On=check.ms_SpriteRenderer.sprite=new Sprite{name="SoundOn"};
			check.ms_Off=new Sprite{name="SoundOff"};
			GameObject delta=f_Object("BorderDelta",1,0);
			c_border left=f_Add<c_border>("BorderLeft",0,0);
			left.me_side=c_border.borderSide.left;
			left.delta=delta;
			c_border right=f_Add<c_border>("BorderRight",0,0);
			right.me_side=c_border.borderSide.rightOffScene;
			right.delta=delta;
		}));
		Engine.scenes.Add(new("Game",()=>{
			f_Camera();
			LevelControll level=f_Add<LevelControll>("Level",0,0);
			// Ten pictures, l0 to l9, all hidden, each with two black slot children at (-2,1) and
			// (2,1) that are hidden and shown with it.
			level.Levels=new GameObject[10];
			for(int i=0;i<10;i++){
				level.Levels[i]=f_Object("l"+i,0,0);
				level.Levels[i].SetActive(false);
				f_Slot("ptr1",-2,level.Levels[i]);
				f_Slot("ptr2",2,level.Levels[i]);
			}
			// Tray pieces at (-3,-3) and (3,-3); the 0.8 scale shrinks their unit collider box to
			// 0.8 by 0.8.
			level.in1=f_Piece("in1",-3);
			level.in2=f_Piece("in2",3);
			level.ps=f_Add<ParticleSystem>("Particles",0,0);
			level.aus=f_Add<AudioSource>("WinSound",0,0);
			level.aus2=f_Add<AudioSource>("PutSound",0,0);
			level.aus3=f_Add<AudioSource>("TapSound",0,0);
			f_Add<MoveControll>("Move",0,0);
			BorderControll borders=f_Add<BorderControll>("Borders",0,0);
			borders.left=f_Object("Left",0,0);
			borders.right=f_Object("Right",0,0);
		}));
	}

	static GameObject f_Object(string name,float x,float y){
		GameObject g=new GameObject(name);
		g.transform.position=new Vector3(x,y);
		return g;
	}
	static T f_Add<T>(string name,float x,float y) where T:Component,new(){
		return f_Object(name,x,y).AddComponent<T>();
	}
	static void f_Camera(){
		f_Add<Camera>("Main Camera",0,0).transform.position=new Vector3(0,0,-10);
	}
	static C_Zatemnenie f_Dark(){
		C_Zatemnenie dark=f_Add<C_Zatemnenie>("Dark",0,0);
		dark.gameObject.AddComponent<SpriteRenderer>().color=new Color(0,0,0);
		return dark;
	}
	static C_ButtonType f_Button(string name,float x,float y){
		C_ButtonType button=f_Add<C_ButtonType>(name,x,y);
		// The enum member is e plus the object name, so Play gives ePlay; a name with no such
		// member makes Enum.Parse throw.
		button.me_ButType=Enum.Parse<C_Enums.ButtonType>("e"+name);
		button.gameObject.tag="menuItems";
		button.gameObject.AddComponent<Collider>().size=new Vector3(2,1,1);
		return button;
	}
	static void f_Slot(string name,float x,GameObject level){
		SpriteRenderer slot=f_Add<SpriteRenderer>(name,x,1);
		slot.color=new Color(0,0,0);
		slot.transform.parent=level.transform;
	}
	static SpriteRenderer f_Piece(string name,float x){
		SpriteRenderer piece=f_Add<SpriteRenderer>(name,x,-3);
		piece.transform.localScale=new Vector3(0.8f,0.8f,1);
		piece.gameObject.AddComponent<Collider>();
		piece.gameObject.AddComponent<InpImage>();
		return piece;
	}

	/// <summary>One typed command: each input is one frame.</summary>
	public static void f_Do(string line){
		string[] words=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
		// Any three-word command moves the pointer before the switch below acts on it.
		if(words.Length==3)
			ms_Mouse=new Vector3(float.Parse(words[1]),float.Parse(words[2]));
		// An empty line has no words and falls through to the help text.
		switch(words.Length>0 ? words[0] : ""){
		case "down":
		case "up":
			// Each is one frame; Input.Set turns the change in m_Held into the press or release
			// edge.
			m_Held=words[0]=="down";
			f_Frame(KeyCode.None);
			break;
		case "move":
			f_Frame(KeyCode.None);
			break;
		case "key":
			// The key is down for this one frame only, since every other frame passes
			// KeyCode.None.
			f_Frame(Enum.Parse<KeyCode>(words[1]));
			break;
		case "wait":
			// The frame count is the seconds divided by the fixed 0.02 step, rounded: wait 1 gives
			// 50 frames and wait 0.02 gives one.
			for(int i=(int)Math.Round(float.Parse(words[1])/Time.deltaTime);i>0;i--)
				f_Frame(KeyCode.None);
			break;
		case "look":
			// Inactive objects, such as the hidden pictures, are not listed.
			foreach(GameObject g in Engine.objects)
				if(g.activeInHierarchy){
					SpriteRenderer s=g.GetComponent<SpriteRenderer>();
					Console.WriteLine(g.name+" "+g.transform.position+" scale "+g.transform.localScale+(s==null ? "" : " sprite "+(s.sprite==null ? "-" : s.sprite.name)+" colour "+s.color));
				}
			Console.WriteLine("volume "+AudioListener.volume);
			break;
		default:
			Console.WriteLine("commands: down X Y, move X Y, up X Y, key NAME, wait SECONDS, look");
			break;
		}
	}

	static void f_Frame(KeyCode key){
		Input.Set(ms_Mouse,m_Held,key);
		Engine.Step();
	}
}
