/*
 * Holds the in-game text labels and a static handle to itself so GamePlay can write the countdown;
 * UpdateKim shows the KIM count from the game while it is positive, and otherwise from the
 * inventory with a bag tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    public Text TEXT_TIME;
    public static GameUI I;

    public Text TEXT_NIDDLE;
    void Awake()
    {
        I = this;
    }

    // Use this for initialization
    void Start()
    {
        UpdateKim();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnClickSetting()
    {
        TW.AddTWByName_s("TWSettingInGame");
    }

    public void UpdateKim()
    {
        if (MyPlayer.I.INFO.NUM_KIM_GAME > 0)
        {
            TEXT_NIDDLE.text = "x" + MyPlayer.I.INFO.NUM_KIM_GAME.ToString();
        }
        else
        {
            TEXT_NIDDLE.text = "x" + Inventory.GetNumberItem((int)ItemStaticID.KIM).ToString() + " (bag)";
        }
    }
}
