/// <summary>
/// One bomb row, whose prefab names a resource under Boom/, plus its shop_id.
/// </summary>
public class st_boom
{
	public int id;
	public string name;
	public string prefab;
	public int shop_id;
	public st_boom ()
	{
	}
}
