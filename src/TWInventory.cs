using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Script Manager menu tướng
/// </summary>
public class TWInventory : TWBoard
{
    /// <summary>
    /// Demo các đối tượng để tạo ra các tướng nâng cấp khác nhau
    /// </summary>
    public InventoryItem hero_demo;
    public InventoryItem boom_demo;
    public InventoryItem item_demo;
    /// <summary>
    /// Biến static
    /// </summary>
    public static TWInventory I;
    /// <summary>
    /// Text giá vàng 
    /// </summary>
    public Text Gold;

    /// <summary>
    /// Quản lý chỉ số của tướng
    /// </summary>
    public List<GameObject> Speed;
    public List<GameObject> Boomb;
    public List<GameObject> Strength;
    /// <summary>
    /// Quản lý bảng chuyển đổi 
    /// </summary>
    public List<GameObject> SelectTab;
    /// <summary>
    /// bảng nhận vật chỉ số
    /// </summary>
    public GameObject isHero;
    /// <summary>
    /// Lấy số lượng tướng
    /// </summary>
    private int numhero;
    /// <summary>
    /// Lấy số lượng boom
    /// </summary>
    private int numBoom;
    /// <summary>
    /// Quản lý ID được click tướng
    /// </summary>
    private int currentHeroClick;
    /// <summary>
    /// Quản lý ID được click boom
    /// </summary>
    private int currentBoomClick;
    /// <summary>
    /// Quản lý ID được click item
    /// </summary>
    private int currentItemClick;
    /// <summary>
    /// List các khởi tạo mới của Tướng
    /// </summary>
    private List<InventoryItem> _ListHero = new List<InventoryItem>();
    /// <summary>
    /// List các khởi tạo mới của Boom
    /// </summary>
    private List<InventoryItem> _ListBoom = new List<InventoryItem>();
    /// <summary>
    /// List các khởi tạo mới 
    /// </summary>
    private List<InventoryItem> _ListItem = new List<InventoryItem>();

    void Awake()
    {

        I = this;
    }

    // Use this for initialization
    void Start()
    {
        InitTWBoard();
        Init();
    }
    /// <summary>
    /// Chuang trình khởi tạo các tướng hiện có
    /// </summary>
    public void Init()
    {
        Debug.Log("Init Shop");
        // Only the hero tab is filled at start. The bomb and effect tabs are filled the first time
        // they are opened.
        StartCoroutine(CreateHero());
    }
    /// <summary>
    /// Builds one row per owned hero by cloning hero_demo, one row per frame. item.ID is the row's
    /// position in Inventory.CHARACTERS, and the equip mark compares the owned hero id with
    /// SELECTED_HERO_ID.
    /// </summary>
    IEnumerator CreateHero()
    {
        for (int i = 0; i < Inventory.CHARACTERS.N.Get(); i++)
        {
            st_hero ST_HERO = st_heroTable.getst_heroByID(Inventory.CHARACTERS.Get(i));
            st_shopitem ST_SHOP = st_shopitemTable.getst_shopitemByID(ST_HERO.shop_id);
            // The clone takes the template's parent and scale so it lands in the same layout as
            // the template.
            GameObject g = (GameObject)Instantiate(hero_demo.gameObject);
            g.transform.SetParent(hero_demo.transform.parent);
            g.transform.localScale = hero_demo.transform.localScale;
            InventoryItem item = g.GetComponent<InventoryItem>();
            item.Init(ST_HERO.shop_id);
            item.ID = i;
            numhero++;
            _ListHero.Add(item);
            item.SetEquip(Inventory.CHARACTERS.Get(i) == Inventory.SELECTED_HERO_ID.Get());
            yield return null;
        }
        // The template is hidden only after the loop, because clones copy its active state and
        // would start hidden otherwise.
        hero_demo.gameObject.SetActive(false);
    }
    /// <summary>
    /// Same pattern as CreateHero, over Inventory.BOOMS, with the owned boom id compared against
    /// SELECTED_BOOM_ID.
    /// </summary>
    IEnumerator CreateBoom()
    {
        for (int i = 0; i < Inventory.BOOMS.N.Get(); i++)
        {
            st_boom ST_BOOM = st_boomTable.getst_boomByID(Inventory.BOOMS.Get(i));
            st_shopitem ST_SHOP = st_shopitemTable.getst_shopitemByID(ST_BOOM.shop_id);
            GameObject g = (GameObject)Instantiate(boom_demo.gameObject);
            g.transform.SetParent(boom_demo.transform.parent);
            g.transform.localScale = boom_demo.transform.localScale;
            InventoryItem item = g.GetComponent<InventoryItem>();
            item.Init(ST_BOOM.shop_id);
            item.ID = i;
            numBoom++;
            _ListBoom.Add(item);
            item.SetEquip(Inventory.BOOMS.Get(i) == Inventory.SELECTED_BOOM_ID.Get());
            yield return null;
        }
        boom_demo.gameObject.SetActive(false);
    }
    IEnumerator CreateOther()
    {
        int i = 0;
        for (; i < Inventory.EFFECTS.N.Get(); i++)
        {
            st_effect ST_EFFECT = st_effectTable.getst_effectByID(Inventory.EFFECTS.Get(i));
            st_shopitem ST_SHOP = st_shopitemTable.getst_shopitemByID(ST_EFFECT.shop_item);
            // Only entries whose shop type is above 1 get a row. i still advances past skipped
            // effects, so item.ID stays the position in Inventory.EFFECTS.
            if (ST_SHOP.type > 1)
            {
                GameObject g = (GameObject)Instantiate(item_demo.gameObject);
                g.transform.SetParent(item_demo.transform.parent);
                g.transform.localScale = item_demo.transform.localScale;
                InventoryItem item = g.GetComponent<InventoryItem>();
                item.Init(ST_EFFECT.shop_item);
                item.ID = i;
                _ListItem.Add(item);
                item.SetEquip(Inventory.EFFECTS.Get(i) == Inventory.SELECTED_EFFECT_ID.Get());
            }
            // The yield sits outside the if, so skipped effects also take a frame each.
            yield return null;
        }
        item_demo.gameObject.SetActive(false);
    }
    /// <summary>
    /// Chức năng Tab click cos 3 tab
    /// </summary>
    public void OnClickBtnHero()
    {
        isHero.SetActive(true);
        for (int i = 0; i < SelectTab.Count; i++)
        {
            SelectTab[i].SetActive(i == 0);
        }
        // Rows are built once per tab and reused when the tab reopens. With nothing owned the list
        // stays empty, and each opening runs the builder again.
        if (_ListHero.Count > 0)
        {

        }
        else
        {
            StartCoroutine(CreateHero());
        }
    }
    public void OnClickBtnBoom()
    {
        isHero.SetActive(false);
        for (int i = 0; i < SelectTab.Count; i++)
        {
            SelectTab[i].SetActive(i == 1);
        }
        if (_ListBoom.Count > 0)
        {

        }
        else
        {
            StartCoroutine(CreateBoom());
        }
    }
    public void OnClickBtnOther()
    {
        isHero.SetActive(false);
        for (int i = 0; i < SelectTab.Count; i++)
        {
            SelectTab[i].SetActive(i == 2);
        }
        if (_ListItem.Count > 0)
        {

        }
        else
        {
            StartCoroutine(CreateOther());
        }
    }
    /// <summary>
    /// Hàm sự kiện được click vào tướng 
    /// </summary>
    /// <param name="item"></param>
    private void ItemSelected(InventoryItem item)
    {
        // The row's own shop entry picks which list reacts: type 0 is heroes, 1 is bombs, any
        // other value is effects.
        st_shopitem ST_SHOP = item.ST_SHOP;
        switch (ST_SHOP.type)
        {
            case 0:
                currentHeroClick = item.ID;
                foreach (InventoryItem i in _ListHero)
                {
                    i.OnSelected(i.ID == item.ID);
                }
                isHero.SetActive(true);
                st_hero ST_HERO = st_heroTable.getst_heroByID(ST_SHOP.id2);
                // Each stat meter has seven pips, so Speed, Boomb and Strength need at least 7
                // entries. Speed lights one pip per 30 units, e.g. speed_init 95 gives 95 / 30 = 3
                // pips. Values of 7 or more fill the meter.
                for (int i = 0; i < 7; i++)
                {
                    Speed[i].SetActive(i < ST_HERO.speed_init / 30);
                    Boomb[i].SetActive(i < ST_HERO.num_boom_init);
                    Strength[i].SetActive(i < ST_HERO.boom_length_init);

                }
                break;
            case 1:
                currentBoomClick = item.ID - numhero;
                foreach (InventoryItem i in _ListBoom)
                {
                    i.OnSelected(i.ID == item.ID);
                }
                isHero.SetActive(false);
                break;
            default:
                currentItemClick = item.ID - numhero - numBoom;

                foreach (InventoryItem i in _ListItem)
                {
                    i.OnSelected(i.ID == item.ID);
                }
                isHero.SetActive(false);
                break;

        }
        Gold.text = ST_SHOP.price + "";
    }
    /// <summary>
    /// Hàm gọi sự kiện ItemSelected
    /// </summary>
    /// <param name="item"></param>
    public void SetHighlightItem(InventoryItem item)
    {
        ItemSelected(item);
    }
    void Update()
    {


    }
    /// <summary>
    /// Hàm lấy ID nhân vật
    /// </summary>
    /// <param name="id"></param>
    public void EquipCharacter(int id)
    {
        // Matches on the shop entry's id2, not the row position. The matching row gets the mark
        // and every other hero row loses it.
        foreach (InventoryItem i in _ListHero)
        { i.SetEquip(i.ST_SHOP.id2 == id); }
    }
    /// <summary>
    /// Hàm lấy ID boom 
    /// </summary>
    /// <param name="id"></param>
    public void EquipBoom(int id)
    {
        foreach (InventoryItem i in _ListBoom)
        {
            i.SetEquip(i.ST_SHOP.id2 == id);
        }
    }
    /// <summary>
    /// Hàm lấy ID face
    /// </summary>
    /// <param name="id"></param>
    public void EquipEffect(int id)
    {

        foreach (InventoryItem i in _ListItem)
        {
            // Only type 3 rows are touched. Other effect rows keep whatever mark they already
            // have.
            if (i.ST_SHOP.type == 3)
            {
                i.SetEquip(i.ST_SHOP.id2 == id);
            }

        }
    }
}
