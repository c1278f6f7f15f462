// Stand-in for the Unity engine, which cannot run here: only the members the game's scripts call,
// and the host's side (Engine: the scenes, one frame step, the live objects; Input.Set). Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's side: the scenes by index, the live objects, and one frame step.</summary>
	public static class Engine {
		public static List<KeyValuePair<string,Action>> scenes=new List<KeyValuePair<string,Action>>();
		public static List<GameObject> objects=new List<GameObject>();
		public static bool quit;
		internal static object pending;
		internal static List<Component> fresh=new List<Component>();
		static List<Job> jobs=new List<Job>();
		static int frame;

		class Job {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float time;
			public int frame;
		}

		public static void Step(){
			if(pending!=null)
				Load();
			foreach(Component c in Live())
				if(!c.started){
					c.started=true;
					Call(c,"Start");
				}
			foreach(Component c in Live())
				Call(c,"Update");
			foreach(Job j in jobs.ToArray())
				if(!objects.Contains(j.owner.gameObject))
					jobs.Remove(j);
				else if(frame>=j.frame&&Time.time>=j.time){
					if(j.method==null)
						Resume(j);
					else{
						jobs.Remove(j);
						Call(j.owner,j.method);
					}
				}
			frame++;
			Time.time=frame*Time.deltaTime;
		}

		static void Load(){
			int level=pending as int? ?? scenes.FindIndex(s=>s.Key==(string)pending);
			pending=null;
			foreach(GameObject g in objects.ToArray())
				if(!g.kept)
					Object.Destroy(g);
			Application.loadedLevel=level;
			Application.loadedLevelName=scenes[level].Key;
			Console.WriteLine("scene: "+scenes[level].Key+" loaded");
			scenes[level].Value();
			foreach(Component c in fresh.ToArray())
				if(c.gameObject.activeInHierarchy)
					Call(c,"Awake");
			fresh.Clear();
		}

		static Component[] Live(){
			return objects.Where(g=>g.activeInHierarchy).SelectMany(g=>g.components).ToArray();
		}

		static void Call(Component c,string method){
			if(objects.Contains(c.gameObject))
				c.GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic,null,Type.EmptyTypes,null)?.Invoke(c,null);
		}

		internal static void Start(MonoBehaviour owner,IEnumerator routine,string method,float delay){
			Job j=new Job{owner=owner,routine=routine,method=method,time=Time.time+delay};
			jobs.Add(j);
			if(routine!=null)
				Resume(j);
		}

		internal static void Stop(MonoBehaviour owner){
			jobs.RemoveAll(j=>j.owner==owner&&j.routine!=null);
		}

		static void Resume(Job j){
			if(!j.routine.MoveNext()){
				jobs.Remove(j);
				return;
			}
			j.time=Time.time+((j.routine.Current as WaitForSeconds)?.seconds??0);
			j.frame=frame+1;
		}
	}

	public class Object {
		public virtual string name{get;set;}

		/// <summary>
		/// Removes the object at once, and the cast throws for a component, while Unity destroys at
		/// the end of the frame and can destroy a single component.
		/// </summary>
		public static void Destroy(Object obj){
			GameObject g=(GameObject)obj;
			Engine.objects.Remove(g);
			foreach(Transform child in g.transform.children)
				Destroy(child.gameObject);
		}
		public static void DontDestroyOnLoad(Object target){
			((target as Component)?.gameObject??(GameObject)target).kept=true;
		}
		public override string ToString(){
			return name;
		}
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		internal List<Component> components=new List<Component>();
		internal bool active=true,kept;

		public GameObject(string name){
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool activeSelf{get{return active;}}
		public bool activeInHierarchy{get{return active&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy);}}
		public void SetActive(bool value){
			// No OnEnable or OnDisable is called, unlike Unity.
			active=value;
		}
		public T AddComponent<T>() where T:Component,new(){
			T c=new T();
			c.gameObject=this;
			components.Add(c);
			Engine.fresh.Add(c);
			return c;
		}
		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject{get;internal set;}
		public Transform transform{get{return gameObject.transform;}}
		public AudioSource audio{get{return GetComponent<AudioSource>();}}
		public override string name{get{return gameObject.name;}set{gameObject.name=value;}}
		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}
		public bool CompareTag(string tag){
			return gameObject.tag==tag;
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message){
			Console.WriteLine(message);
		}
		public void StartCoroutine(IEnumerator routine){
			Engine.Start(this,routine,null,0);
		}
		public void StopAllCoroutines(){
			Engine.Stop(this);
		}
		public void Invoke(string methodName,float time){
			Engine.Start(this,null,methodName,time);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale=new Vector3(1,1,1);
		internal List<Transform> children=new List<Transform>();
		Transform m_parent;
		public Transform parent{
			get{return m_parent;}
			// The old parent keeps this child in its list and a null parent throws, while Unity
			// detaches from the old parent and accepts null.
			set{m_parent=value;value.children.Add(this);}
		}
		public Transform Find(string name){
			// Matches direct children by exact name only; Unity also takes a path with slashes.
			return children.Find(t=>t.name==name);
		}
	}

	public struct Vector3 {
		public float x,y,z;
		public static readonly Vector3 zero=new Vector3(0,0,0);
		public Vector3(float x,float y,float z=0){
			this.x=x;this.y=y;this.z=z;
		}
		public static Vector3 operator+(Vector3 a,Vector3 b){return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);}
		public static Vector3 operator-(Vector3 a,Vector3 b){return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);}
		public static Vector3 operator*(Vector3 a,float d){return new Vector3(a.x*d,a.y*d,a.z*d);}
		public static bool operator==(Vector3 a,Vector3 b){return a.x==b.x&&a.y==b.y&&a.z==b.z;}
		public static bool operator!=(Vector3 a,Vector3 b){return !(a==b);}
		public override bool Equals(object o){return o is Vector3 v&&v==this;}
		public override int GetHashCode(){return (x,y,z).GetHashCode();}
		public override string ToString(){return "("+x.ToString("0.##")+", "+y.ToString("0.##")+", "+z.ToString("0.##")+")";}
		public static float Distance(Vector3 a,Vector3 b){
			Vector3 d=a-b;
			return (float)Math.Sqrt(d.x*d.x+d.y*d.y+d.z*d.z);
		}
		public static Vector3 MoveTowards(Vector3 current,Vector3 target,float maxDistanceDelta){
			float d=Distance(current,target);
			return d<=maxDistanceDelta ? target : current+(target-current)*(maxDistanceDelta/d);
		}
		public static Vector3 Lerp(Vector3 a,Vector3 b,float t){
			return a+(b-a)*Mathf.Clamp01(t);
		}
	}

	public struct Color {
		public float r,g,b,a;
		public Color(float r,float g,float b,float a=1){
			this.r=r;this.g=g;this.b=b;this.a=a;
		}
		public override string ToString(){return "("+r+", "+g+", "+b+", "+a.ToString("0.##")+")";}
	}

	public static class Mathf {
		public static float Abs(float f){return Math.Abs(f);}
		public static float Clamp01(float f){return Math.Clamp(f,0,1);}
		public static float Lerp(float a,float b,float t){return a+(b-a)*Clamp01(t);}
	}

	/// <summary>
	/// Each frame is exactly 0.02 seconds, and time moves only when Engine.Step runs, while Unity
	/// measures real time.
	/// </summary>
	public static class Time {
		public static float time;
		public static float deltaTime=0.02f;
	}

	public enum KeyCode {None,Escape}

	public static class Input {
		static bool ms_Held,ms_Down,ms_Up;
		static KeyCode ms_Key;
		public static Vector3 mousePosition{get;private set;}
		/// <summary>The host's side: this frame's pointer, whether the button is held, and the key pressed.</summary>
		public static void Set(Vector3 position,bool held,KeyCode key){
			ms_Down=held&&!ms_Held;
			ms_Up=!held&&ms_Held;
			ms_Held=held;
			mousePosition=position;
			ms_Key=key;
		}
		public static bool GetMouseButtonDown(int button){return button==0&&ms_Down;}
		public static bool GetMouseButton(int button){return button==0&&ms_Held;}
		public static bool GetMouseButtonUp(int button){return button==0&&ms_Up;}
		public static bool GetKeyDown(KeyCode key){return key==ms_Key;}
	}

	/// <summary>Orthographic, on a screen of 800 x 480 pixels.</summary>
	public class Camera : Component {
		public float orthographicSize=5;
		public static Camera main{get{return Engine.objects.Where(g=>g.activeInHierarchy).Select(g=>g.GetComponent<Camera>()).FirstOrDefault(c=>c!=null);}}
		public Vector3 ScreenToWorldPoint(Vector3 position){
			float unit=2*orthographicSize/480;
			return transform.position+new Vector3((position.x-400)*unit,(position.y-240)*unit,position.z);
		}
		public Ray ScreenPointToRay(Vector3 position){
			return new Ray{origin=ScreenToWorldPoint(position)};
		}
	}

	/// <summary>Runs along +z.</summary>
	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	/// <summary>A box: size times localScale, around the position.</summary>
	public class Collider : Component {
		public Vector3 size=new Vector3(1,1,1);
	}

	public static class Physics {
		public static bool Raycast(Ray ray,out RaycastHit hitInfo,float maxDistance){
			hitInfo=default;
			foreach(GameObject g in Engine.objects.Where(g=>g.activeInHierarchy)){
				Collider c=g.GetComponent<Collider>();
				Vector3 p=g.transform.position,s=g.transform.localScale;
				float d=p.z-ray.origin.z;
				if(c!=null&&d>=0&&d<=maxDistance&&Math.Abs(ray.origin.x-p.x)<=Math.Abs(c.size.x*s.x/2)&&Math.Abs(ray.origin.y-p.y)<=Math.Abs(c.size.y*s.y/2)){
					maxDistance=d;
					hitInfo.collider=c;
				}
			}
			return hitInfo.collider!=null;
		}
	}

	public class Sprite : Object {}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color=new Color(1,1,1);
	}

	public class AudioSource : Component {
		public float volume=1;
		public void Play(){Console.WriteLine("sound: "+name+" plays");}
		public void Pause(){Console.WriteLine("sound: "+name+" paused");}
	}

	public static class AudioListener {
		public static float volume=1;
	}

	public class ParticleSystem : Component {
		public void Play(){Console.WriteLine("particles: "+name+" play");}
	}

	public static class Resources {
		/// <summary>Finds Resources/path.png beside the program.</summary>
		public static Object Load(string path,Type systemTypeInstance){
			return File.Exists(Path.Combine(AppContext.BaseDirectory,"Resources",path+".png")) ? new Sprite{name=path} : null;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static Dictionary<string,int> ms_Ints=new Dictionary<string,int>();
		public static bool HasKey(string key){return ms_Ints.ContainsKey(key);}
		public static void SetInt(string key,int value){ms_Ints[key]=value;}
		public static int GetInt(string key){return ms_Ints.GetValueOrDefault(key);}
	}

	public static class Application {
		public static int loadedLevel{get;internal set;}
		public static string loadedLevelName{get;internal set;}
		/// <summary>Takes effect at the next frame.</summary>
		public static void LoadLevel(int index){Engine.pending=index;}
		public static void LoadLevel(string name){Engine.pending=name;}
		public static void OpenURL(string url){Console.WriteLine("url: "+url);}
		public static void Quit(){
			Console.WriteLine("quit");
			Engine.quit=true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds){this.seconds=seconds;}
	}

	public static class Random {
		static System.Random ms_Random=new System.Random();
		public static int Range(int min,int max){return ms_Random.Next(min,max);}
	}
}
