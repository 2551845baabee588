using UnityEngine;

public class PackAction : MonoBehaviour {
	public GameObject addAni;
	public int packNumber;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void press_Pack()
    {
    }
	/// <summary>
	/// Hides addAni, which must be assigned in the inspector.
	/// </summary>
	void disableAddAni(){
		addAni.SetActive(false);
	}
}
