/*
 * Builds the stage selection list by cloning item_demo once per row of the stage table and passing
 * each row index to its clone, then hides the template. Two static SuperInt values hold the
 * selected stage (default 0) and the selected mission (default 1). Other boards read and save
 * them.
 */
using UnityEngine;

public class SelectLevelStage : TWBoard {
    public SelectLevelStageItem item_demo;
    private static SuperInt STATIC_SELECTED_STAGE_;
    public static SuperInt STATIC_SELECTED_STAGE
    {
        get
        {
            // Created on first access, so other scripts can read it through the static property
            // even when no instance of this board exists.
            if (STATIC_SELECTED_STAGE_ == null)
                STATIC_SELECTED_STAGE_ = new SuperInt(0, "dfgfvt");
            return STATIC_SELECTED_STAGE_;
        }
    }
    private static SuperInt STATIC_SELECTED_MISSION_;
    public static SuperInt STATIC_SELECTED_MISSION
    {
        get
        {
            if (STATIC_SELECTED_MISSION_ == null)
                STATIC_SELECTED_MISSION_ = new SuperInt(1, "dffsf");
            return STATIC_SELECTED_MISSION_;
        }
    }
	// Use this for initialization
	void Start () {
        InitTWBoard();
        Init();
	}
    public void Init()
    {
        for(int i = 0; i < st_stageTable.I.VALUE.Count; i++)
        {
            GameObject g = (GameObject)Instantiate(item_demo.gameObject);
            g.transform.SetParent(item_demo.transform.parent);
            g.transform.localScale = item_demo.transform.localScale;
            SelectLevelStageItem item = g.GetComponent<SelectLevelStageItem>();
            item.Init(i);
        }
        item_demo.gameObject.SetActive(false);
    }
    public void Shop()
    {
        TW.AddTWByName_s("Shop");
    }
    // Update is called once per frame
    void Update () {
	
	}
}
