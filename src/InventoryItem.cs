using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour
{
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

    /// <summary>
    /// Builds the preview from the shop table entry. Each ItemType loads from its own Resources
    /// folder; effects are the only type that keeps the prefab's own sorting order.
    /// </summary>
    public void Init(int id)
    {
        ST_SHOP = st_shopitemTable.getst_shopitemByID(id);
        switch ((ItemType)ST_SHOP.type)
        {
            case ItemType.CHARACTER:
                GameObject direction_gen1;
                var hero_prefab = Resources.Load<GameObject>("ShopItem/Hero/" + ST_SHOP.prefab);//ShopItem/bombs_initial_1
                direction_gen1 = (GameObject)Instantiate(hero_prefab.gameObject);

                var hero_render = direction_gen1.GetComponent<SpriteRenderer>();
                // Drawn at sorting order 21 so it shows above the slot.
                hero_render.sortingOrder = 21;

                direction_gen1.transform.SetParent(this.gameObject.transform, false);
                direction_gen1.transform.localPosition = new Vector3(0, 35, 0);
                direction_gen1.transform.localScale = Vector3.one * 75;
                break;
            case ItemType.BOOM:
                GameObject direction_gen2;
                var boom_prefab = Resources.Load<GameObject>("ShopItem/Boom/" + ST_SHOP.prefab);//ShopItem/bombs_initial_1
                direction_gen2 = (GameObject)Instantiate(boom_prefab.gameObject);

                var boom_render = direction_gen2.GetComponent<SpriteRenderer>();
                boom_render.sortingOrder = 21;

                direction_gen2.transform.SetParent(this.gameObject.transform, false);
                direction_gen2.transform.localPosition = new Vector3(0, -20, 0);
                direction_gen2.transform.localScale = Vector3.one * 75;


                break;
            case ItemType.ITEM:
                GameObject direction_gen3;
                var item_prefab = Resources.Load<GameObject>("ShopItem/Item/" + ST_SHOP.prefab);//ShopItem/bombs_initial_1
                direction_gen3 = (GameObject)Instantiate(item_prefab.gameObject);

                var item_render = direction_gen3.GetComponent<SpriteRenderer>();
                item_render.sortingOrder = 21;

                direction_gen3.transform.SetParent(this.gameObject.transform, false);
                direction_gen3.transform.localPosition = new Vector3(0, 35, 0);
                direction_gen3.transform.localScale = Vector3.one * 75;
                break;
            case ItemType.EFFECT:
                GameObject direction_gen4;
                var effect_prefab = Resources.Load<GameObject>("ShopItem/Effect/" + ST_SHOP.prefab);//ShopItem/bombs_initial_1
                direction_gen4 = (GameObject)Instantiate(effect_prefab.gameObject);
                direction_gen4.transform.SetParent(this.gameObject.transform, false);
                direction_gen4.transform.localPosition = new Vector3(0, 35, 0);
                direction_gen4.transform.localScale = Vector3.one * 75;
                break;
        }
        NAME.text = ST_SHOP.name;
    }

    public void OnClick()
    {
        Debug.Log("OnClickHeroItem");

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
                // The dialog is kept only for items. Selling offers half the price, using integer
                // division, so a price of 15 gives 7.
                TWWARNING_CONFIRM = TW.I.AddWarningYN(string.Empty, "Do you want to sell this item for " + ST_SHOP.price / 2 + " coin?", OnConfirmYes, null);
                break;
            default:
                Debug.Log("SAI DU LIEU ST_SHOP");
                break;
        }
    }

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
        AnimSelected.SetTrigger(selected ? "Selected" : "UnSelected");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetEquip(bool is_value)
    {
        IMAGE_QUIPED.gameObject.SetActive(is_value);
    }

}
