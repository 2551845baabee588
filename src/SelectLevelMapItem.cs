using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectLevelMapItem : MonoBehaviour
{

    /// <summary>
    /// Khởi tạo anh 
    /// </summary>
    public Image IMAGE;
    /// <summary>
    /// Khởi tạo Reward
    /// </summary>
    public Image REWARD;
    /// <summary>
    /// Khởi tạo Text
    /// </summary>
    public Text NAME;
    /// <summary>
    /// Animator hiệu ứng được chọn
    /// </summary>
    public Animator AnimSelected;
    /// <summary>
    /// Tạo id map
    /// </summary>
    public int ID;
    /// <summary>
    /// Ngôi sao 
    /// </summary>
    public List<GameObject> Stars;
    /// <summary>
    /// kho tạo ngôi sao chọn
    /// </summary>
    public GameObject StarsAttive;
    public GameObject Lock;
    
    // Use this for initialization
    void Start()
    {
        
    }
    public void Init(int stageID)
    {
        // Paths come from stageID and ID, e.g. stage 2, item 3 loads
        // "MapLevelSelect/level_stages2/map03". Resources.Load returns null when the asset is
        // missing, which hides REWARD below.
        IMAGE.sprite = Resources.Load<Sprite>("MapLevelSelect/level_stages" + stageID + "/map0" + ID);
        REWARD.sprite = Resources.Load<Sprite>("MapLevelSelect/level_stages" + stageID + "/Reward/Reward0" + ID);
        IMAGE.SetNativeSize();
        REWARD.SetNativeSize();
        REWARD.gameObject.SetActive(REWARD.sprite != null);
        NAME.text = stageID + "-" + ID;
        // Same index rule as SelectLevelMap.OnPLAY but with a 1-based stageID, e.g. stage 2, item
        // 3 gives 9 + 3 - 1 = 11.
        int misId = (stageID - 1) * 9 + ID - 1;
        int stars = PlayerInfo2.STARS.Get(misId);
        StarsInLevel(stars);
       
        int currentMis = PlayerInfo2.MISSION.Get();
        // Below the current mission the star panel shows. At it the mission is unlocked but has no
        // star panel. Above it the lock shows.
        ActiveMision(misId < currentMis);
        LockMision(misId <= currentMis);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void OnClick()
    {
        SelectLevelMap.I.SetHighlightItem(this);
    }
    public void OnSelected(bool selected)
    {
        // The Animator needs both the "Selected" and the "UnSelected" triggers.
        AnimSelected.SetTrigger(selected ? "Selected" : "UnSelected");
    }
    private void StarsInLevel(int starNum)
    {
        for(int i = 0; i < Stars.Count; i++)
        {
            // Counts above Stars.Count are capped by the list; 0 or less shows no stars.
            Stars[i].SetActive(i < starNum);
        }
    }
    private void ActiveMision(bool active = false)
    {
        StarsAttive.SetActive(active);
    }
    private void LockMision(bool unlocked = false)
    {
        Lock.SetActive(!unlocked);
    }
}
