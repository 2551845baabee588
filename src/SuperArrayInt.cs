using UnityEngine;

public class SuperArrayInt{
	private int NUM_DEFAULT;
	private string KEY;
	public SuperArrayInt(int size,int initv,string key){
		// One int per index: key "s", index 3 is saved under "s3".
		NUM_DEFAULT = initv;
		KEY = key;
	}
	public int Get(int index){
		return PlayerPrefs.GetInt(KEY+index,NUM_DEFAULT);
	}
	public void SetAndSave(int index,int value){
		PlayerPrefs.SetInt(KEY+index,value);
		PlayerPrefs.Save();
	}
}
