/*
 * Runs the puzzle rounds. It picks a random level not yet shown, activates it and hands its ptr1
 * and ptr2 slots to MoveControll. It then loads the two piece sprites from Resources. inPlace
 * counts placed pieces; at two, NewLevel plays the win effects, waits, hides the level and starts
 * the next one. Static members route through the single instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class LevelControll : MonoBehaviour {

  public GameObject[] Levels;
  public static GameObject CurrentLevel;
  private List<GameObject>shownLevels;
  private static LevelControll instance;
  /// <summary>
  /// A static byte, so Start resets it to 0; IsReady compares it with 2.
  /// </summary>
  public static byte inPlace;///количество pictureIn установленный на место
  public ParticleSystem ps;
  public AudioSource aus,aus2,aus3;
  public SpriteRenderer in1,in2;///pictureIn в позиции вепонтов
  // Use this for initialization
	void Start () {
		// Static state outlives scene loads, so the count is cleared on each start.
		inPlace=0;
		shownLevels=new List<GameObject>();
	StartPlay();
        // Static helpers such as PlayPutSound and NewLevel go through this reference, so they need
        // Start to have run.
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public static bool IsReady(){
		return inPlace==2;
	}

	public static void PlayPutSound(){
		instance.aus2.Play();
	}
	public static void PlayTapSound(){
		instance.aus3.Play();
	}

    private void StartPlay()
    {
		C_Start.f_StartInter();//запуск межстраничной рекламы
        print(1);
        // Once the history holds as many entries as Levels, any level other than the current one
        // is taken. When the pick repeats the current level, it retries first and then resets the
        // history to hold only the level the retry chose.
        if (shownLevels.Count==Levels.Length)
        {
            print(2);
            // Picks from all of Levels.
            GameObject newLevel = Levels[UnityEngine.Random.Range(0, Levels.Length)];
            if (CurrentLevel != newLevel)
            {

                CurrentLevel = newLevel;
                MoveControll.g1 = CurrentLevel.transform.Find("ptr1").gameObject;
                MoveControll.g2 = CurrentLevel.transform.Find("ptr2").gameObject;
                CurrentLevel.SetActive(true);
                FillSprite(CurrentLevel.name[1]);
            }
            else
            {
                StartPlay();
                shownLevels = new List<GameObject>();
                shownLevels.Add(CurrentLevel);
            }
        }
        else
        {
            print(3);
            // CurrentLevel is assigned before the history check, and an already shown pick is
            // simply retried.
            CurrentLevel = Levels[UnityEngine.Random.Range(0, Levels.Length)];
            if (!shownLevels.Exists((el) => { return el == CurrentLevel; }))
            {
                print(4);
                MoveControll.g1 = CurrentLevel.transform.Find("ptr1").gameObject;
                MoveControll.g2 = CurrentLevel.transform.Find("ptr2").gameObject;
                CurrentLevel.SetActive(true);
                FillSprite(CurrentLevel.name[1]);
                shownLevels.Add(CurrentLevel);
                print(CurrentLevel);
            }
            else StartPlay();

        }


    }
	private void FillSprite(char levNum){
		// For a level named l3, levNum is '3' and the sprites load from Cats/l3/ptr1 and
		// Cats/l3/ptr2.
		string dir=String.Format("Cats/l{0}/ptr",levNum);
		in1.gameObject.SetActive(true);in2.gameObject.SetActive(true);
		in1.sprite=Resources.Load(dir+1,typeof(Sprite))as Sprite;
		in2.sprite=Resources.Load(dir+2,typeof(Sprite))as Sprite;
	}

    public static void NewLevel()
    {
        instance.StartCoroutine(Win());
    }


    static IEnumerator Win()
    {
        instance.ps.Play();
        instance.aus.Play();
        yield return new WaitForSeconds(4);
        // Resets the slots InpImage lit when pieces were placed to black before the level is
        // hidden.
        CurrentLevel.transform.Find("ptr1").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0);
        CurrentLevel.transform.Find("ptr2").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0);
        CurrentLevel.SetActive(false);
        inPlace = 0;
        instance.StartPlay();
    }
    
}
