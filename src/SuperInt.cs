using UnityEngine;

public class SuperInt{
	private int NUM_DEFAULT;
	private string KEY;
	public SuperInt(int initv,string key){
		NUM_DEFAULT = initv;
		KEY = key;
	}
	public int Get(){
		// Read each time, so two objects with one key see the same value.
		return PlayerPrefs.GetInt(KEY,NUM_DEFAULT);
	}
	public void SetAndSave(int value){
		PlayerPrefs.SetInt(KEY,value);
		PlayerPrefs.Save();
	}
	public void PlusAndSave(int value){
		SetAndSave(Get() + value);
	}
}
