/*
 * A hero detail panel. Init reads the hero row, lights stat pips and sets the button to Equip or
 * Buy by ownership. OnClickYes either equips and closes the panel, or buys and reruns Init so the
 * button turns into Equip.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using UnityEngine.UI;

public class TWHeroInfo : TWBoard
{
	public st_hero ST_HERO;
	public List<GameObject> Speed;
	public List<GameObject> Boomb;
	public List<GameObject> Strength;
	public Text TEXT_PRICE;
	public Text TEXT_BUTTON_YES;
	public Image IMAGE_BUTTON_YES;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Init (int id)
	{
		ST_HERO = st_heroTable.getst_heroByID (id);
		for (int i = 0; i < 7; i++) {
			// Speed pips use integer division by 30, so speed 95 lights 3. The loop is fixed at 7,
			// so each list needs at least 7 entries.
			Speed [i].SetActive (i < ST_HERO.speed_init / 30);
			Boomb [i].SetActive (i < ST_HERO.num_boom_init);
			Strength [i].SetActive (i < ST_HERO.boom_length_init);
		}

		if (Inventory.IsHaveCharacter (id) >= 0) {
			TEXT_BUTTON_YES.text = "Equip";
			IMAGE_BUTTON_YES.color = Color.white;
			TEXT_PRICE.text = "";
		} else {
			TEXT_BUTTON_YES.text = "Buy";
			IMAGE_BUTTON_YES.color = Color.yellow;
			TEXT_PRICE.text = ST_HERO.price.ToString ();
		}
	}

	public void OnClickYes ()
	{
		if (Inventory.IsHaveCharacter (ST_HERO.id) >= 0) {
			Inventory.SELECTED_HERO_ID.SetAndSave (ST_HERO.id);
			Shop.I.EquipCharacter (ST_HERO.id);
			DeleteMe ();
		} else {
			if (PlayerInfo2.TryToBuyCoin (ST_HERO.price)) {
				Inventory.CHARACTERS.AddItem (ST_HERO.id);
				TW.I.AddWarning ("", "Buy successfully!");
				// Rerunning Init flips the button text, colour and price for the now-owned hero.
				Init (ST_HERO.id);
			}
		}

	}
}
