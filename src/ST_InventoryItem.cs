/// <summary>
/// One inventory row: name, shop prefab name, type, id2, shop_item and an in-game flag.
/// </summary>
public class st_inventoryitem
{
	public int id;
	public string name;
	public string prefab_shop;
	public int type;
	public int id2;
	public int shop_item;
	public bool is_use_ingame;
	public st_inventoryitem ()
	{
	}
}
