using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script Manager shop hàng
/// </summary>
public class Shop : TWBoard
{
    /// <summary>
    /// Demo các đối tượng để tạo ra các tướng nâng cấp khác nhau
    /// </summary>
    public ShopItem hero_demo;
    public ShopItem boom_demo;
    public ShopItem item_demo;
    /// <summary>
    /// Biến static
    /// </summary>
    public static Shop I;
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
   private List<ShopItem> _ListHero = new List<ShopItem>();
    /// <summary>
    /// List các khởi tạo mới của Boom
    /// </summary>
    private List<ShopItem> _ListBoom = new List<ShopItem>();
    /// <summary>
    /// List các khởi tạo mới 
    /// </summary>
    private List<ShopItem> _ListItem = new List<ShopItem>();
    /// <summary>
    /// Tabs (hero, boom, other) whose rows are built or being built, so no tab builds them twice
    /// </summary>
    private bool[] _Building = new bool[3];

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
        _Building[0] = true;
        StartCoroutine(CreateHero());
    }
    IEnumerator CreateHero()
    {
        // Walks the whole shop table, using i as the shop id, so item.ID here is a shop id rather
        // than an inventory position. Only type 0 entries get a row.
        for (int i = 0; i < st_shopitemTable.I.VALUE.Count; i++)
        {
            st_shopitem ST_SHOP = st_shopitemTable.getst_shopitemByID(i);
            if (ST_SHOP.type == 0)
            {
                GameObject g = (GameObject)Instantiate(hero_demo.gameObject);
                g.transform.SetParent(hero_demo.transform.parent);
                g.transform.localScale = hero_demo.transform.localScale;
                ShopItem item = g.GetComponent<ShopItem>();
                // The clone's GameObject is named after its shop id in the hierarchy.
                item.name = i.ToString();
                item.Init(i);
                item.ID = i;
                numhero++;
                _ListHero.Add(item);
                // The equip mark compares the entry's id2 with the stored hero selection.
                item.SetEquip(ST_SHOP.id2 == Inventory.SELECTED_HERO_ID.Get());
            }
            // Yields for every table row, skipped ones included, so filling takes one frame per
            // shop entry.
            yield return null;
        }
        // The template stays active until the last clone is made, since clones copy its active
        // state.
        hero_demo.gameObject.SetActive(false);
    }
    IEnumerator CreateBoom()
    {
        for (int i = 0; i < st_shopitemTable.I.VALUE.Count; i++)
        {
            st_shopitem ST_SHOP = st_shopitemTable.getst_shopitemByID(i);
            if (ST_SHOP.type == 1)
            {
                GameObject g = (GameObject)Instantiate(boom_demo.gameObject);
                g.transform.SetParent(boom_demo.transform.parent);
                g.transform.localScale = boom_demo.transform.localScale;
                ShopItem item = g.GetComponent<ShopItem>();
                item.Init(i);
                item.ID = i;
                item.name = i.ToString();
                numBoom++;
                _ListBoom.Add(item);
                item.SetEquip(ST_SHOP.id2 == Inventory.SELECTED_BOOM_ID.Get());
            }
            yield return null;
        }
        boom_demo.gameObject.SetActive(false);
    }
    IEnumerator CreateOther()
    {
        for (int i = 0; i < st_shopitemTable.I.VALUE.Count; i++)
        {
            st_shopitem ST_SHOP = st_shopitemTable.getst_shopitemByID(i);
            // Types 2 and up share the Other tab.
            if (ST_SHOP.type > 1)
            {
                GameObject g = (GameObject)Instantiate(item_demo.gameObject);
                g.transform.SetParent(item_demo.transform.parent);
                g.transform.localScale = item_demo.transform.localScale;
                ShopItem item = g.GetComponent<ShopItem>();
                item.Init(i);
                item.ID = i;
                item.name = i.ToString();
                _ListItem.Add(item);
                // Only type 3 rows get an equip mark, so other rows in this tab never show one.
                if (ST_SHOP.type == 3)
                {
                    item.SetEquip(ST_SHOP.id2 == Inventory.SELECTED_EFFECT_ID.Get());
                }
            }
            yield return null;
        }
        
        item_demo.gameObject.SetActive(false);
    }
    /// <summary>
    /// Chức năng Tab click cos 3 tab
    /// </summary>
    public void OnClickBtnHero()
    {
        for (int i = 0; i < SelectTab.Count; i++)
        {
            SelectTab[i].SetActive(i == 0);
        }
        // Each tab's rows are built once and reused when the tab reopens.
        if (_Building[0])
        {

        }
        else
        {
            _Building[0] = true;
            StartCoroutine(CreateHero());
        }
    }
    public void OnClickBtnBoom()
    {
       
        for (int i=0;i<SelectTab.Count;i++)
            {
            SelectTab[i].SetActive(i==1);
            }
        if (_Building[1])
        {

        }
        else
        {
            _Building[1] = true;
            StartCoroutine(CreateBoom());
        }
    }
    public void OnClickBtnOther()
    {
        for (int i = 0; i < SelectTab.Count; i++)
        {
            SelectTab[i].SetActive(i == 2);
        }
        if (_Building[2])
        {

        }
        else
        {
            _Building[2] = true;
            StartCoroutine(CreateOther());
        }
    }
    /// <summary>
    /// Hàm sự kiện được click vào tướng 
    /// </summary>
    /// <param name="item"></param>
    private void ItemSelected(ShopItem item)
    {
        // item.ID is a shop id here, so this reads the clicked row's own entry.
        st_shopitem ST_SHOP = st_shopitemTable.getst_shopitemByID(item.ID);
        switch (ST_SHOP.type)
        {
            case 0 :
                currentHeroClick = item.ID;
                foreach (ShopItem i in _ListHero)
                {
                    i.OnSelected(i.ID == item.ID);
                }
                break;
            case 1:
                currentBoomClick = item.ID - numhero;
                foreach (ShopItem i in _ListBoom)
                {
                    i.OnSelected(i.ID == item.ID);
                }
              break;
            default :
                currentItemClick = item.ID - numhero - numBoom;

                foreach (ShopItem i in _ListItem)
                {
                    i.OnSelected(i.ID == item.ID);
                }
                break;

        }
        // Shows the price of the entry just clicked.
        Gold.text = ST_SHOP.price+"";
    }
    /// <summary>
    /// Hàm gọi sự kiện ItemSelected
    /// </summary>
    /// <param name="item"></param>
    public void SetHighlightItem(ShopItem item)
    {
        ItemSelected(item);
    }
    // Update is called once per frame
    void Update()
    {
        

    }
    public void OnClickInventory()
    {
        TW.AddTWByName_s("TWInventory");
    }
    /// <summary>
    /// Hàm lấy ID nhân vật
    /// </summary>
    /// <param name="id"></param>
    public void EquipCharacter(int id)
    {
        // id is compared with id2. The matching row gets the mark and the others lose it.
        foreach (ShopItem i in _ListHero)
        { i.SetEquip(i.ST_SHOP.id2 == id); }
    }
    /// <summary>
    /// Hàm lấy ID boom 
    /// </summary>
    /// <param name="id"></param>
    public void EquipBoom(int id)
    {
        foreach (ShopItem i in _ListBoom)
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

        foreach (ShopItem i in _ListItem)
        {
            // Only type 3 rows change; other rows in the Other tab are left as they are.
            if (i.ST_SHOP.type == 3)
            {
                i.SetEquip(i.ST_SHOP.id2 == id);
            }
              
        }
    }
}
