/*
 * Map selection using the level screen's paging at five per page across 15 buttons. updatethepage
 * marks buttons before, at and after UserInfo.MISSION. OnClickNEWUI picks whichever of buttons 5
 * to 9 lies nearest the pointer and converts it to an id. OnCLickMission warns when that id is
 * past progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class TWSelectMap : TWBoard
{
	public static TWSelectMap I;

	public TWSelectMapButton[] BUTTONS;

	public Text TEXT_CHAPTER;
	int i_start;

	// Use this for initialization
	void Awake ()
	{
		I = this;
	}

	void Start ()
	{
		InitTWBoard ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnLickNext ()
	{

	}

	public void OnLickPrevous ()
	{
	}

	public void OnClickNEWUI ()
	{
		Vector3 pos = TO.Pixel2OCanvas (NewUIPage.mouse_old);
		pos = NewUIPage1.mouse_old;
		float min_dis = 99999999f;
		int id = 0; 

		// On page 2, i_start is 10, so a nearest button of 7 gives id 12.
		for (int i = 5; i < 10; i++) {
			RectTransform myrect = BUTTONS [i].GetComponent<RectTransform> ();
			if (Vector3.Distance (myrect.position, pos) < min_dis) {
				min_dis = Vector3.Distance (myrect.position, pos);
				id = i;
			}
		}

		OnCLickMission (i_start + id - 5);
	}


	public void updatethepage (int page)
	{
		TEXT_CHAPTER.text = "Chapter " + (page + 1);

		i_start = page * 5;
		// The 15 buttons cover three pages of 5. For example, page 2 with MISSION 12 gives current = 12
		// - 10 + 5 = 7.
		int current = UserInfo.MISSION.Get () - i_start + 5;

		if (current >= 0 && current < 15) {
			BUTTONS [current].setarrowhere ();
		}

		// Unlike the level screen, no button labels are written here; only lock states change.
		for (int i = 0; i < 15; i++) {
			if (i == current)
				continue;
			else {
				if (i < current) {
					BUTTONS [i].setunlocked ();
				} else {
					BUTTONS [i].setlocked ();
				}
			}

		}
	}

	public void OnCLickMission (int id)
	{
		if (id > UserInfo.MISSION.Get ()) {
			TW.I.AddWarning ("a", "You cannot play the locked mission!");

		}
	}

}
