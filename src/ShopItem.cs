/*
 * A shop tile for one purchasable entry. Init looks up the shop row by id, spawns a preview prefab
 * from a Resources subfolder chosen by the row's type, and shows the name (and the owned count for
 * items). OnClick highlights this tile through Shop, then either opens the hero info panel or
 * shows a yes/no dialog whose yes callback is OnConfirmYes (buy) or click_yes_equip_me (equip).
 * All handlers read ST_SHOP, so Init must run before any click; id2 is the key passed to Inventory
 * and Shop, and price is the coin cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{

	/// <summary>
	/// Filled by Init; every handler switches on its type, and reads id2 for inventory and equip
	/// calls and price for coin amounts.
	/// </summary>
	public st_shopitem ST_SHOP;
	public Text NAME;
	public Animator AnimSelected;
	public int ID;
	public Image IMAGE_QUIPED;
	public Text TEXT_NUMBER;
	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// Holds the dialog returned for the buy prompts; the equip prompts are not stored here.
	/// </summary>
	TWWarningYN TWWARNING_CONFIRM;
	public void Init (int id)
	{
		ST_SHOP = st_shopitemTable.getst_shopitemByID (id);
		// A type matching no case spawns no preview, but the name is still set below.
		switch (((ItemType)ST_SHOP.type)) {
		case ItemType.CHARACTER:
			GameObject hero_prefab = Resources.Load<GameObject> ("ShopItem/Hero/" + ST_SHOP.prefab);
			GameObject g = GameObject.Instantiate (hero_prefab.gameObject) as GameObject;
			g.transform.SetParent (gameObject.transform, false);
			// Character, item and effect previews sit at y 35, booms lower at y -20, and all are
			// scaled 75 times.
			g.transform.localPosition = new Vector3 (0f, 35f, 0);
			g.transform.localScale = Vector3.one * 75;
			break;
		case ItemType.BOOM:
			GameObject boom_prefab = Resources.Load<GameObject> ("ShopItem/Boom/" + ST_SHOP.prefab);
			g = GameObject.Instantiate (boom_prefab.gameObject) as GameObject;
			g.transform.SetParent (gameObject.transform, false);
			g.transform.localPosition = new Vector3 (0f, -20f, 0);
			g.transform.localScale = Vector3.one * 75;
			break;
		case ItemType.ITEM:
			GameObject item_prefab = Resources.Load<GameObject> ("ShopItem/Item/" + ST_SHOP.prefab);
			g = GameObject.Instantiate (item_prefab.gameObject) as GameObject;
			g.transform.SetParent (gameObject.transform, false);
			g.transform.localPosition = new Vector3 (0f, 35f, 0);
			g.transform.localScale = Vector3.one * 75;
			int number = Inventory.GetNumberItem (ST_SHOP.id2);
			// A negative count is shown as zero, so -1 displays "x0".
			number = Mathf.Max (number, 0);
			TEXT_NUMBER.text = "x" + number;

			break;
		case ItemType.EFFECT:
			GameObject effect_prefab = Resources.Load<GameObject> ("ShopItem/Effect/" + ST_SHOP.prefab);
			g = GameObject.Instantiate (effect_prefab.gameObject) as GameObject;
			g.transform.SetParent (gameObject.transform, false);
			g.transform.localPosition = new Vector3 (0f, 35f, 0);
			g.transform.localScale = Vector3.one * 75;
			break;
		}
		NAME.text = ST_SHOP.name;
	}

	public void OnClick ()
	{
		// The highlight is set before any dialog opens, so the tile stays marked while the prompt
		// is up.
		Shop.I.SetHighlightItem (this);
		switch (((ItemType)(ST_SHOP.type))) {
		case ItemType.CHARACTER:
			TWHeroInfo g = TW.AddTWByName_s ("TWHeroInfo").GetComponent<TWHeroInfo> ();
			g.Init (ST_SHOP.id2);
			break;
		case ItemType.BOOM:
			// A result of zero or more means the boom is owned, so the prompt offers equipping; a
			// negative result means a purchase prompt.
			if (Inventory.IsHaveBoom (ST_SHOP.id2) >= 0) {
				TW.I.AddWarningYN ("", "Do you want to equip this boom style ?!", click_yes_equip_me, null);
			} else {
				TWWARNING_CONFIRM = TW.I.AddWarningYN ("", "Do you want to buy this boom stype for " + ST_SHOP.price + " coin?", OnConfirmYes, null);
			}
			break;
		case ItemType.EFFECT:
			if (Inventory.IsHaveEffect (ST_SHOP.id2) >= 0) {
				TW.I.AddWarningYN ("", "Do you want to equip this effect ?!", click_yes_equip_me, null);
				
			} else {
				TWWARNING_CONFIRM = TW.I.AddWarningYN ("", "Do you want to buy this effect for " + ST_SHOP.price + " coin?", OnConfirmYes, null);
				
			}
			
			
			break;
		case ItemType.ITEM:
			// Items have no ownership check and are always offered for purchase.
			TWWARNING_CONFIRM = TW.I.AddWarningYN ("", "Do you want to buy this item for " + ST_SHOP.price + " coin?", OnConfirmYes, null);
			
			

			break;
		default:
			Debug.Log ("SAI DU LIEU ST_SHOP");	
			break;
		}
		
	}

	public void OnConfirmYes ()
	{
		// If the coin payment fails, nothing below runs and no success message is shown.
		if (PlayerInfo2.TryToBuyCoin (ST_SHOP.price)) {
			switch (((ItemType)(ST_SHOP.type))) {
			case ItemType.CHARACTER:
				
				Inventory.CHARACTERS.AddItem (ST_SHOP.id2);
				TW.I.AddWarning ("", "Buy successfully!");
				break;
			case ItemType.BOOM:
				
				Inventory.BOOMS.AddItem (ST_SHOP.id2);
				TW.I.AddWarning ("", "Buy successfully!");
				break;
			case ItemType.EFFECT:
				Inventory.EFFECTS.AddItem (ST_SHOP.id2);
				TW.I.AddWarning ("", "Buy successfully!");
				break;
			case ItemType.ITEM:
				// After adding, the count label and the shop buttons are refreshed so the new
				// total appears at once.
				Inventory.TryToAddItem (ST_SHOP.id2);
				TW.I.AddWarning ("", "Buy successfully!");
				int number = Inventory.GetNumberItem (ST_SHOP.id2);
				number = Mathf.Max (number, 0);
				TEXT_NUMBER.text = "x" + number;
				ShopButtonManager.I.UpdateInformation ();
				break;
			default:
				Debug.Log ("SAI DU LIEU ST_SHOP");	
				break;
			}
		}
	}

	public void click_yes_equip_me ()
	{
		switch (((ItemType)(ST_SHOP.type))) {
		case ItemType.CHARACTER:
			// The choice is saved first, then Shop updates its display of the equipped entry.
			Inventory.SELECTED_HERO_ID.SetAndSave (ST_SHOP.id2);
			Shop.I.EquipCharacter (ST_SHOP.id2);
			break;
		case ItemType.BOOM:
			Inventory.SELECTED_BOOM_ID.SetAndSave (ST_SHOP.id2);
			Shop.I.EquipBoom (ST_SHOP.id2);
			break;
		case ItemType.EFFECT:
			Inventory.SELECTED_EFFECT_ID.SetAndSave (ST_SHOP.id2);
			Shop.I.EquipEffect (ST_SHOP.id2);
			break;
		case ItemType.ITEM:
			// Pays back half the price with integer division, so a price of 15 returns 7 coins.
			PlayerInfo2.AddCoin (ST_SHOP.price / 2);
			TW.I.AddWarning ("", "Sell successfully!");
			break;
		default:
			Debug.Log ("SAI DU LIEU ST_SHOP");	
			break;
		}		
	}

	public void OnSelected (bool selected)
	{
		// The trigger names must match the ones defined in the tile's animator.
		AnimSelected.SetTrigger (selected ? "Selected" : "UnSelected");
	}


	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SetEquip (bool is_equipped)
	{
		IMAGE_QUIPED.gameObject.SetActive (is_equipped);
	}




}
