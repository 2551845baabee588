using UnityEngine;
using UnityEngine.UI;
public class PropLabel : MonoBehaviour
{
    public static PropLabel I;

    public bool useStar;
    public bool useTime;
    public bool useKim;

    public GameObject timeBar;

    public GameObject kimBar;

    public GameObject starBar;

    /// <summary>
    /// These static backing fields outlive this component and are shared by all instances; the
    /// properties add no checks.
    /// </summary>
    static int timeValue;
    static int kimValue;
    static int starValue;

    public static int TimeValue
    {
        get
        {
            return timeValue;
        }
        set
        {
            timeValue = value;
        }
    }
    public static int KimValue
    {
        get
        {
            return kimValue;
        }
        set
        {
            kimValue = value;
        }
    }
    public static int StarValue
    {
        get
        {
            return starValue;
        }
        set
        {
            starValue = value;
        }
    }

    /// <summary>
    /// Changing the use flags after Awake has no effect on the bars.
    /// </summary>
    void Awake()
    {
        I = this;
        timeBar.SetActive(useTime);
        kimBar.SetActive(useKim);
        starBar.SetActive(useStar);
    }

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
