/// <summary>
/// One effect row: id, name, prefab name and shop_item.
/// </summary>
public class st_effect
{
	public int id;
	public string name;
	public string prefab;
	public int shop_item;
	public st_effect ()
	{
	}
}
