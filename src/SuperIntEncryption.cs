/*
 * Keeps one int under a key in StStorageLocal and returns the default until something is stored
 * there. PlusAndSave reads and then writes, and Get parses the stored text with int.Parse.
 */
using UnityEngine;

public class SuperIntEncryption{
	private int NUM_DEFAULT;
	private string KEY;
	public SuperIntEncryption(int initv,string key){
		NUM_DEFAULT = initv;
		KEY = key;
	}
	public int Get(){
		if(!StStorageLocal.exist(KEY)){
			return NUM_DEFAULT;
		}
		return int.Parse(StStorageLocal.get(KEY));
	}
	public void SetAndSave(int value){
		StStorageLocal.put(KEY,value.ToString());
	}
	public void PlusAndSave(int value){
		SetAndSave(Get() + value);
	}
	// The text that SetAndSave(value) stores.
	public string ToString(int value){
		return StCypher.Encrypt(value.ToString());
	}
	public int ToInt(){
		return Get();
	}
}
