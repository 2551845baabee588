using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectLevelMap : TWBoard
{
    /// <summary>
    /// Object được tạo từ demo đối tượng mẫu
    /// </summary>
    public SelectLevelMapItem item_demo;
    /// <summary>
    /// Nút nhấn chuyển đổi map
    /// </summary>
    public GameObject BtnNext;
    public GameObject BtnPre;
    public Transform Root;
    public Text NameMap;
    private int CurrentMapSelectID;
    /// <summary>
    /// Khởi tạo biến static độc nhất để quản lý 
    /// </summary>
    public static SelectLevelMap I;
    /// <summary>
    /// Doi tượng kéo các maw chuyển ố điểm 
    /// </summary>
    private RectTransform uGuiElement;
    private int tempID = 2;
    private int CurrentID = 1;
    /// <summary>
    ///  List các khơ tạo mới
    /// </summary>
    private List<SelectLevelMapItem> _ListItem = new List<SelectLevelMapItem>();
    /// <summary>
    /// Hàm VòngDự BB đầu tiên
    /// </summary>
    void Awake() { I = this; }
    // Use this for initialization
    void Start()
    {

        InitTWBoard();

    }
    /// <summary>
    /// Hàm sự kiện  Item được chọm
    /// </summary>
    /// <param name="item"></param>
    private void ItemSelected(SelectLevelMapItem item)
    {

        foreach (SelectLevelMapItem entry in _ListItem)
        {

            entry.OnSelected(entry.ID == item.ID);
        }

    }
    /// <summary>
    /// Hàm sự kiện chuyển trang map nhấn vào nút
    /// </summary>
    /// <param name="id"></param>
    private void MoveX(int id)
    {
       
            // id is the 1-based mission number, so the list index is id - 1. This is valid for
            // 1..9 after Init.
            SetHighlightItem(_ListItem[id - 1]);

      
    }
    //Sự kiện nút click
    public void OnCLickNext()
    {
        int temp = CurrentMapSelectID;
        if (temp < 9)
        {
            temp++;
            MoveX(temp);
        }
    }
    public void OnCLickPre()
    {
        int temp = CurrentMapSelectID;
        if (temp>1)
        {
            temp--;
            MoveX(temp);
        }
    }
    /// <summary>
    /// Hàm khởi tạo 9 bản map tùy theo loại id được truyền vào 
    /// </summary>
    /// <param name="stageID"></param>
    public void Init(int stageID)
    {
        // ID is set before item.Init because Init uses it for sprite paths and the mission index.
        // stageID is 1-based. Each call adds nine more items.
        for(int i = 1; i <= 9; i++) {
            GameObject g = (GameObject)Instantiate(item_demo.gameObject);
            g.transform.SetParent(item_demo.transform.parent);
            g.transform.localScale = item_demo.transform.localScale;
            SelectLevelMapItem item = g.GetComponent<SelectLevelMapItem>();
            item.ID = i;
            item.Init(stageID);
            _ListItem.Add(item);
        }
        NameMap.text = "Campaign " + stageID;
        item_demo.gameObject.SetActive(false);
        // Marks the first item and makes it the selected mission, without scrolling.
        _ListItem[0].OnSelected(true);
        CurrentMapSelectID = 1;
        SelectLevelStage.STATIC_SELECTED_MISSION.SetAndSave(1);
    }
    public void OnPLAY()
    {
        // Global mission index from the 0-based stage and the 1-based mission, e.g. stage 1,
        // mission 3 gives 1*9 + 3 - 1 = 11. Play is allowed only while this does not exceed
        // PlayerInfo2.MISSION.
        int misId = SelectLevelStage.STATIC_SELECTED_STAGE.Get() * 9 + SelectLevelStage.STATIC_SELECTED_MISSION.Get() - 1;
        if (misId > PlayerInfo2.MISSION.Get())
        {
            TW.I.AddWarning(string.Empty, "You must unlock the privous mission first!");
            return;
        }
        TW.AddLoading(null, 0);
        UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlay");
    }
    public void SetHighlightItem(SelectLevelMapItem item)
    {
        ItemSelected(item);
       

        CurrentMapSelectID = item.ID;
        SelectLevelStage.STATIC_SELECTED_MISSION.SetAndSave(item.ID);
        ScrollRect scroller = GetComponentInChildren<ScrollRect>();
        GridLayoutGroup grid = GetComponentInChildren<GridLayoutGroup>();
        RectTransform rt = item.GetComponent<RectTransform>();
        
        // Offset from the content origin to the item in the scroller's local space, shifted by one
        // grid cell. y is then reset to the content's current y so only x scrolls.
        Vector2 vec = scroller.transform.InverseTransformPoint(scroller.content.position) - scroller.transform.InverseTransformPoint(rt.position);
        vec = vec + grid.cellSize;
        vec.y = scroller.content.anchoredPosition.y;
        uGuiElement = scroller.content;
        // Tweens over 0.5 s and calls MoveGuiElement on this object by name on each update.
        // Renaming that method breaks the scroll.
        iTween.ValueTo(uGuiElement.gameObject, iTween.Hash("from", uGuiElement.anchoredPosition, "to", vec, "time", 0.5f, "onupdatetarget", this.gameObject, "onupdate", "MoveGuiElement"));
        
    }
    public void Shop()
    {
        TW.AddTWByName_s("Shop");
    }
    /// <summary>
    /// iTween's update callback. uGuiElement is assigned in SetHighlightItem before the tween
    /// starts.
    /// </summary>
    public void MoveGuiElement(Vector2 position)
    {
        uGuiElement.anchoredPosition = position;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
