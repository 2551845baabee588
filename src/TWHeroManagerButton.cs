using UnityEngine;
using UnityEngine.UI;

public class TWHeroManagerButton : MonoBehaviour {
	public bool is_selected;
	
	public int ID;
	public Text TEXT_LEVEL, TEXT_NAME;
	public Image IMAGE_ICON, IMAGE_SELECTED;

	// Use this for initialization
	void Start () {
		
	}

	public void Init(int id, bool is_selectd) {
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickMe() {
		// Each click flips the flag and shows or hides the highlight to match it.
		is_selected = !is_selected;
		IMAGE_SELECTED.gameObject.SetActive(is_selected);
	}
}
