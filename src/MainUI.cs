using UnityEngine;

public class MainUI : TWBoard {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Opens the campaign picker board by its name, "SelectLevelStage".
    /// </summary>
    public void OnClickTraning()
    {
        TW.AddTWByName_s("SelectLevelStage");
    }
}
