/*
 * Drives one tile in the inventory grid. Init looks up the shop row for an id, instantiates its
 * model from Resources and shows its name. A click highlights the tile and passes OnConfirmYes as
 * the callback to TW.I.AddWarningYN with a question chosen by type. Confirming equips a character,
 * boom or effect by saving the selection and notifying TWInventory, or sells an item for half its
 * price.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour
{
    /// <summary>
    /// Filled by Init; OnClick and OnConfirmYes switch on its type, so Init must run before the
    /// tile can be clicked.
    /// </summary>
    public st_shopitem ST_SHOP;
    public Text NAME;
    public Animator AnimSelected;
    public int ID;
    public Text TEXT_NUMBER;
    public Image IMAGE_QUIPED;

    TWWarningYN TWWARNING_CONFIRM;
    void Start()
    {
    }

    public void Init(int id)
    {
        // The prefab path is built from the type's folder and the row's prefab name, so a BOOM row
        // with prefab name X loads ShopItem/Boom/X.
        ST_SHOP = st_shopitemTable.getst_shopitemByID(id);
        switch ((ItemType)ST_SHOP.type)
        {
            case ItemType.CHARACTER:
                GameObject hero_model;
                var hero_prefab = Resources.Load<GameObject>("ShopItem/Hero/" + ST_SHOP.prefab);//ShopItem/bombs_initial_1
                hero_model = (GameObject)Instantiate(hero_prefab.gameObject);

                var hero_render = hero_model.GetComponent<SpriteRenderer>();
                // Sorting order 21 draws the model above sprites with lower order on the same
                // layer; effect models get no sorting change.
                hero_render.sortingOrder = 21;

                // SetParent with worldPositionStays false keeps the prefab's transform relative to
                // this tile, so the local offset and the scale of 75 that follow apply in the
                // tile's space.
                hero_model.transform.SetParent(this.gameObject.transform, false);
                hero_model.transform.localPosition = new Vector3(0, 35, 0);
                hero_model.transform.localScale = Vector3.one * 75;
                break;
            case ItemType.BOOM:
                GameObject boom_model;
                var boom_prefab = Resources.Load<GameObject>("ShopItem/Boom/" + ST_SHOP.prefab);//ShopItem/bombs_initial_1
                boom_model = (GameObject)Instantiate(boom_prefab.gameObject);

                var boom_render = boom_model.GetComponent<SpriteRenderer>();
                boom_render.sortingOrder = 21;

                boom_model.transform.SetParent(this.gameObject.transform, false);
                // Booms sit lower in the tile, at y -20, than the other types at y 35.
                boom_model.transform.localPosition = new Vector3(0, -20, 0);
                boom_model.transform.localScale = Vector3.one * 75;


                break;
            case ItemType.ITEM:
                GameObject item_model;
                var item_prefab = Resources.Load<GameObject>("ShopItem/Item/" + ST_SHOP.prefab);//ShopItem/bombs_initial_1
                item_model = (GameObject)Instantiate(item_prefab.gameObject);

                var item_render = item_model.GetComponent<SpriteRenderer>();
                item_render.sortingOrder = 21;

                item_model.transform.SetParent(this.gameObject.transform, false);
                item_model.transform.localPosition = new Vector3(0, 35, 0);
                item_model.transform.localScale = Vector3.one * 75;
                break;
            case ItemType.EFFECT:
                GameObject effect_model;
                var effect_prefab = Resources.Load<GameObject>("ShopItem/Effect/" + ST_SHOP.prefab);//ShopItem/bombs_initial_1
                effect_model = (GameObject)Instantiate(effect_prefab.gameObject);
                effect_model.transform.SetParent(this.gameObject.transform, false);
                effect_model.transform.localPosition = new Vector3(0, 35, 0);
                effect_model.transform.localScale = Vector3.one * 75;
                break;
        }
        NAME.text = ST_SHOP.name;
    }

    public void OnClick()
    {
        Debug.Log("OnClickHeroItem");

        // The highlight happens on every click, before the question and whatever the answer.
        TWInventory.I.SetHighlightItem(this);
        switch ((ItemType)ST_SHOP.type)
        {
            case ItemType.CHARACTER:
                TW.I.AddWarningYN(string.Empty, "Equip this chatacter?", OnConfirmYes, null);
                break;
            case ItemType.BOOM:
                TW.I.AddWarningYN(string.Empty, "Equip this boom?", OnConfirmYes, null);
                break;
            case ItemType.EFFECT:
                TW.I.AddWarningYN(string.Empty, "Equip this effect?", OnConfirmYes, null);
                break;
            case ItemType.ITEM:
                // The sell value uses integer division, so a price of 25 offers 12 coins; only
                // this case keeps the returned warning in TWWARNING_CONFIRM.
                TWWARNING_CONFIRM = TW.I.AddWarningYN(string.Empty, "Do you want to sell this item for " + ST_SHOP.price / 2 + " coin?", OnConfirmYes, null);
                break;
            default:
                Debug.Log("SAI DU LIEU ST_SHOP");
                break;
        }
    }

    /// <summary>
    /// Runs as the callback passed in OnClick and repeats its type switch. Equipping saves id2, not
    /// the shop id, as the new selection before TWInventory updates the view.
    /// </summary>
    public void OnConfirmYes()
    {
        switch ((ItemType)ST_SHOP.type)
        {
            case ItemType.CHARACTER:
                Inventory.SELECTED_HERO_ID.SetAndSave(ST_SHOP.id2);
                TWInventory.I.EquipCharacter(ST_SHOP.id2);
                break;
            case ItemType.BOOM:
                Inventory.SELECTED_BOOM_ID.SetAndSave(ST_SHOP.id2);
                TWInventory.I.EquipBoom(ST_SHOP.id2);
                break;
            case ItemType.EFFECT:
                Inventory.SELECTED_EFFECT_ID.SetAndSave(ST_SHOP.id2);
                TWInventory.I.EquipEffect(ST_SHOP.id2);
                break;
            case ItemType.ITEM:
                // Pays the same price / 2 that OnClick quoted.
                PlayerInfo2.AddCoin(ST_SHOP.price / 2);
                TW.I.AddWarning(string.Empty, "Sell successfully!", null);
                break;
            default:
                Debug.Log("SAI DU LIEU ST_SHOP");
                break;
        }
    }

    public void OnSelected(bool selected)
    {
        // Selected and UnSelected must exist as trigger parameters on the tile's Animator.
        AnimSelected.SetTrigger(selected ? "Selected" : "UnSelected");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetEquip(bool is_equipped)
    {
        IMAGE_QUIPED.gameObject.SetActive(is_equipped);
    }

}
