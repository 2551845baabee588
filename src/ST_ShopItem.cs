/// <summary>
/// One shop row: name, prefab, price, type, and id2, which points into another table.
/// </summary>
public class st_shopitem
{
	public int id;
	public string name;
	public string prefab;
	public int price;
	public int type;
	public int id2;
	public st_shopitem ()
	{
	}
}
