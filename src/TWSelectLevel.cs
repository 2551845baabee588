/*
 * A chapter page of level buttons. updatethepage labels 60 buttons and sets their lock state from
 * UserInfo.MISSION. OnClickNEWUI maps the pointer to the nearest middle-page button and then to a
 * mission id. OnCLickMission loads GamePlay only for unlocked missions and records CURRENT_ID,
 * which OnWin compares with progress.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class TWSelectLevel : TWBoard
{
	public static TWSelectLevel I;

	public TWSelectLevelButton[] BUTTONS;

	public Text TEXT_CHAPTER;
	int i_start;

	/// <summary>
	/// Static, so the chosen mission is still readable after the scene loads.
	/// </summary>
	public static int CURRENT_ID;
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
		pos = NewUIPage2.mouse_old;
		float min_dis = 99999999f;
		int id = 0; 

		// Only buttons 20 to 39, the current page's block, can be picked.
		for (int i = 20; i < 40; i++) {
			RectTransform myrect = BUTTONS [i].GetComponent<RectTransform> ();
			if (Vector3.Distance (myrect.position, pos) < min_dis) {
				min_dis = Vector3.Distance (myrect.position, pos);
				id = i;
			}
		}

		// On page 1, i_start is 20, so a nearest button of 23 gives mission 23.
		OnCLickMission (i_start + id - 20);
	}
	 

	public void updatethepage (int page)
	{

		TEXT_CHAPTER.text = "Chapter " + (page + 1);
	 
		i_start = page * 20;
		// The 60 buttons span the previous, current and next pages, so the current page starts at
		// index 20. For example, page 1 with MISSION 25 gives current = 25 - 20 + 20 = 25.
		int current = UserInfo.MISSION.Get () - i_start + 20;

		if (current >= 0 && current < 60) {
			BUTTONS [current].setarrowhere ();
		}
		// Labels are one-based: page 1 gives first_label 1, so button 20, mission 20, shows "21".
		int first_label = page * 20 - 19;

		for (int i = 0; i < 60; i++) {
			BUTTONS [i].TEXT.text = "" + (first_label + i);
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
		Debug.Log (id);
		if (id > UserInfo.MISSION.Get ()) {
			TW.I.AddWarning ("a", "You cannot play the locked mission!");

		} else {
			CURRENT_ID = id;


			TW.AddLoading (null, 10);
			Application.LoadLevel ("GamePlay");
		}
	}

	public static void OnWin ()
	{
		// Only winning the newest unlocked mission advances progress; replaying an earlier one
		// does not.
		if (CURRENT_ID == UserInfo.MISSION.Get ()) {
			UserInfo.MISSION.PlusAndSave (1);
		}

	}

}
