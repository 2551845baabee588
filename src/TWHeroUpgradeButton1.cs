using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrade panel entry with the same fields as TWHeroManagerButton.
/// </summary>
public class TWHeroUpgradeButton1 : MonoBehaviour {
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
	}
}
