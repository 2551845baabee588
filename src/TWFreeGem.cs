/*
 * Gives ten reward slots that pay out once each: a click runs an index-chosen TI action, marks the
 * slot in the persisted CLICKED array, then adds the slot's displayed number to PlayerInfo2.COIN.
 */
using UnityEngine;
using UnityEngine.UI;

public class TWFreeGem: TWBoard {
	SuperArrayInt CLICKED;
	public Text[] VALUE;
	public GameObject[] limited_buttons;
	SuperInt numcount;

	// Use this for initialization
	void Start () {
		InitTWBoard();		
	    CLICKED = new SuperArrayInt(10, 0, "jcnsdqfdui");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnClick(int index) {
		
	    // Builds CLICKED here too, with the same arguments as Start, in case a click arrives
	    // first.
	    if (CLICKED == null) {
	        CLICKED = new SuperArrayInt(10, 0, "jcnsdqfdui");
	    }

	   // A stored value above zero means the slot was already used, so it only warns.
	   if (CLICKED.Get(index) > 0) {
	        TW.I.AddWarning("", "you had used this one", null);
	        return;
	    }
	    DoEvent(index);

		// The slot is saved as used before VALUE[index].text is parsed, so text that isn't an
		// integer throws after the mark.
		CLICKED.SetAndSave(index, 1);
		PlayerInfo2.COIN.PlusAndSave(int.Parse(VALUE[index].text));
	}

	public void Click0() {
		OnClick(0);
	}
	public void Click1() {
		OnClick(1);
	}
	public void Click2() {
		OnClick(2);
	}
	public void Click3() {
		OnClick(3);
	}
	public void Click4() {
		OnClick(4);
	}
	public void Click5() {
		OnClick(5);
	}
	public void Click6() {
		OnClick(6);
	}
	public void Click7() {
		OnClick(7);
	}
	public void Click8() {
		OnClick(8);
	}
	public void Click9() {
		OnClick(9);
	}

	public void DoEvent(int index) {
		switch (index) {
	        case 0:
				TI.ClickRate();
	            break;
	        case 1:
	        	TI.ClickFace();
	            break;
	        case 2:
	            TI.ClickRate();
	            break;
	        case 3:
	            TI.ClickOBVENEX();
	            break;
	        case 4:
	            TI.ClickBigkool(this);
	            break;
	        case 5:
	            TI.ClickOBVENEX();
	            break;
	        case 6:
	            TI.ClickFace();
	            break;
	        default:
	            TI.ClickRate();
	            break;
	    }
	}
}
