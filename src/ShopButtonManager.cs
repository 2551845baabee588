using UnityEngine;
using UnityEngine.UI;

public class ShopButtonManager : MonoBehaviour {
    public Text TEXT_KEY;
    public Text TEXT_CLOCK;
    public Text TEXT_KIM;

    public Text TEXT_COIN;
    public Text TEXT_DIAMON;

    public static ShopButtonManager I;
    
	// Use this for initialization
    void Awake()
    {
        I = this;
    }
	void Start () {
        UpdateInformation();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnClickLottery()
    {
        
        TW.I.AddWarning(string.Empty, "We are working on it, come back latter!");
    }
    public void OnClickPet()
    {
        TW.I.AddWarning(string.Empty, "We are working on it, come back latter!");
    }
    public void OnClickGift()
    {
        TW.I.AddWarning(string.Empty, "We are working on it, come back latter!");
    }
    public void OnClickAddCoin()
    {
    }
    public void OnClickAddDiamon()
    {
        TW.I.AddWarning(string.Empty, "We are working on it, come back latter!");
    }
    public void UpdateInformation()
    {
        // Counts below zero are shown as 0, and the key counter is always written as 0.
        TEXT_KIM.text = Mathf.Max(0, Inventory.GetNumberItem((int)ItemStaticID.KIM)).ToString();
        TEXT_CLOCK.text = Mathf.Max(0, Inventory.GetNumberItem((int)ItemStaticID.CLOCK)).ToString();
        TEXT_KEY.text = "0";
    }
}
