/*
 * Shows one stage from the stage table with its image, name and star cost, and opens the mission
 * map when the stage is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelStageItem : MonoBehaviour {
    public st_stage ST_STAGE;
    public Image IMAGE;
    public Text NAME;
    public Text NumstarsLockText;
    public GameObject Lock;
	// Use this for initialization
	void Start () {
	
	}
    public void Init(int id)
    {
        ST_STAGE = st_stageTable.getst_stageByID(id);
        IMAGE.sprite = Resources.Load<Sprite>("MapStageSelect/" + ST_STAGE.image);
        NAME.text = ST_STAGE.name;
        NumstarsLockText.text = "x " + ST_STAGE.starsNumLock.ToString();
        // Integer division turns mission progress into stages: with MISSION at 20, 20 / 9 is 2, so
        // stages with id 0 to 2 are open and id 3 shows the lock.
        ActiveStage(ST_STAGE.id > PlayerInfo2.MISSION.Get() / 9);
    }
    // Update is called once per frame
    void Update () {
	    
	}
    private void ActiveStage(bool locked = false)
    {
        Lock.SetActive(locked);
    }
    public void OnClick()
    {
        if(ST_STAGE.id > PlayerInfo2.MISSION.Get() / 9)
        {
            TW.I.AddWarning(string.Empty, "You must unlock the privous chapter first!");
            return;
        }
        SelectLevelStage.STATIC_SELECTED_STAGE.SetAndSave(ST_STAGE.id);
        // Gọi đến thằng SelectLevelMaP 
        SelectLevelMap map = TW.AddTWByName_s("SelectLevelMap").GetComponent<SelectLevelMap>();
        // The map board counts stages from 1, so stage id 0 opens as Campaign 1.
        map.Init(ST_STAGE.id + 1);
    }
}
