/*
 * Runs one match's clock and end state through static flags that other code reads. Awake resets
 * the flags, starts paused and narrows the board on screens slimmer than 5:3. Start sets the
 * clock, and a self-restarting coroutine counts it down once a second while the match is neither
 * paused nor ended. Reaching zero calls SetLose. SetWin and SetLose each show their result panel
 * after a short delay, and a win on the furthest unlocked mission raises the saved mission
 * progress.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public const int TIME_START = 180;//180
    /// <summary>
    /// Setting the clock also redraws GameUI's label, so GameUI.I must already exist; negative
    /// values are stored but not drawn. Example: 125 gives minutes "02" and seconds 5, shown as
    /// 02:05.
    /// </summary>
    public static int TIME
    {
        get
        {
            return time;
        }

        set
        {
            time = value;
            if (value >= 0)
            {
                string minutes = "0" + value / 60;
                int seconds = value % 60;
                GameUI.I.TEXT_TIME.text = minutes + (seconds > 9 ? ":" : ":0") + seconds;
            }
        }
    }

    private static int time = TIME_START;

    public static float[] SPEED = new float[] { 80, 120, 160 };
    public static bool IS_END_GAME = false;

    public static bool IS_PAUSE = false;
    public static float TIME_ADS = -120;
    public static MapItem[][] MAP;

    #region DIRECTION
    public static Vec2[] DIRECTION_INT = new Vec2[] {	new Vec2(1,0),
														new Vec2(0,1), 
														new Vec2(-1,0), 
														new Vec2(0,-1)
	                                                };
    public static Vector3[] DIRECTION_FLOAT =
    {
	    new Vector3(0, 1), 
						    new Vector3(1, 0), 
						    new Vector3(0, -1), 
						    new Vector3(-1, 0)
    };
    public static Vec2[] DIRECTION_INT_UP = new Vec2[] { 
															new Vec2(1, 0)
	                                                    };
    public static Vec2[] DIRECTION_INT_RIGHT = new Vec2[] { 
															new Vec2(0, 1)
	                                                    };
    public static Vec2[] DIRECTION_INT_DOWN = new Vec2[] {	
															new Vec2(-1, 0)   
                                                        };
    public static Vec2[] DIRECTION_INT_LEFT = new Vec2[] { 
															new Vec2(0, -1) 
                                                        };
    #endregion
    public static GamePlay I;

    public GameObject oPausePanel;

    public SpriteRenderer FRAME;
    void Awake()
    {
        I = this;
        // Statics outlive a scene reload, so the end and pause flags are reset here; the match
        // stays paused until autosetplaygame clears the flag a second after Start.
        IS_END_GAME = false;
        IS_PAUSE = true;

        float RATIO = 5 / 3f;
        float SCR_RATIO = (Screen.width * 1f / Screen.height);
        // Only narrower screens shrink the x scale, by the ratio of the two ratios: a 4:3 screen
        // gives 1.333 / 1.667 = 0.8.
        if (SCR_RATIO / RATIO < 1)
        {
            this.transform.localScale = new Vector3((SCR_RATIO / RATIO), 1, 1);
        }
    }

    // Use this for initialization
    void Start()
    {
        TIME = TIME_START;
        StartCoroutine(update_time());
        SoundManager.playBgRandom();
        StartCoroutine(autosetplaygame());
    }

    IEnumerator autosetplaygame()
    {
        yield return new WaitForSeconds(1);
        IS_PAUSE = false;
    }

    /// <summary>
    /// Each pass waits one second, ticks the clock unless the match has ended or is paused, checks
    /// for time-out, then starts a fresh copy of itself, so the loop runs for the life of this
    /// component.
    /// </summary>
    IEnumerator update_time()
    {
        yield return new WaitForSeconds(1);
        if (!IS_END_GAME && !IS_PAUSE)
        {
            TIME--;
        }
        updatetime_real();
        StartCoroutine(update_time());
    }

    public void updatetime_real()
    {
        if (IS_END_GAME)
        {
            return;
        }
        // The end flag is set here as well as inside SetLose, and the early return above prevents
        // a second loss once it is set.
        if (TIME <= 0)
        {
            TIME = 0;
            SetLose();
            IS_END_GAME = true;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator Win()
    {
        yield return new WaitForSeconds(3.0f);
        // A loss flagged during the three-second wait cancels the win, since SetWin itself does
        // not check the end flag.
        if (!IS_END_GAME)
        {
            IS_END_GAME = true;
            Debug.Log("WINNNNN");
            SoundManager.playBGWin();
            TW.AddTWByName_s("TWWin").GetComponent<TWWin>().Init(true);
            // Nine missions per stage, with mission numbers starting at 1: stage 1, mission 4
            // gives 1*9 + 4 - 1 = 12. Progress advances only when this equals the saved value, so
            // replaying a cleared mission leaves it unchanged.
            int current_mission_index = SelectLevelStage.STATIC_SELECTED_STAGE.Get() * 9 + SelectLevelStage.STATIC_SELECTED_MISSION.Get() - 1;
            if (current_mission_index == PlayerInfo2.MISSION.Get())
            {
                PlayerInfo2.MISSION.PlusAndSave(1);
            }
        }
    }
    IEnumerator Lose()
    {
        yield return new WaitForSeconds(2.5f);
        IS_END_GAME = true;
        Debug.Log("LOST");
        SoundManager.playBGLost();
        // The lose panel reuses the TWWin component, with false passed to Init where Win passes
        // true.
        TW.AddTWByName_s("TWLose").GetComponent<TWWin>().Init(false);
    }
    public void SetWin()
    {
        Debug.Log("setWin");
        StartCoroutine(Win());


    }
    public void SetLose()
    {
        if (!IS_END_GAME)
        {
            IS_END_GAME = true;

            StartCoroutine(Lose());
        }

    }


    public static void Pause()
    {
        IS_PAUSE = !IS_PAUSE;
    }

    /// <summary>
    /// Toggles first, then slides the pause panel in to the local origin or out to x = -1000 over
    /// 0.2 seconds.
    /// </summary>
    public void OnClickPause()
    {
        Pause();
        if (IS_PAUSE)
        {
            iTween.MoveTo(oPausePanel, iTween.Hash("islocal", true, "position", new Vector3(0, 0, 0), "easetype", iTween.EaseType.linear, "time", 0.2f));

        }
        else
        {
            iTween.MoveTo(oPausePanel, iTween.Hash("islocal", true, "position", new Vector3(-1000, 0, 0), "easetype", iTween.EaseType.linear, "time", 0.2f));
        }
    }
}
