using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PausePanel : MonoBehaviour {
	

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void onClickMenu()
		{
		// Map world indices start at zero while scene names start at one, so world 0 loads
		// "MapStage1".
		Application.LoadLevel("MapStage" + (Map.STATIC_MAP_WORLD+1));

	}
	
	public void onClickRestart(){
		Application.LoadLevel("Gameplay");
	}
	
	public void onClickShop(){
		
		Application.LoadLevel("Shop");
	}

	
	public void onClickResume(){
		GamePlay.I.OnClickPause();
	}
}
