using UnityEngine;

public class SettingAction : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void setUItype1(){
	}
	public void press_type1(){
	}
	public void press_type2(){
	}
	void setUIhand1(){
	}
	void setUIhand2(){
	}
	public void press_hand1(){
	}
	public void press_hand2(){
	}
}
