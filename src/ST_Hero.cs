/// <summary>
/// One hero's starting and maximum bomb count, bomb length and speed, plus num_kim, price and
/// shop_id.
/// </summary>
public class st_hero
{
	public int id;
	public string name;
	public int prefab;
	public int num_boom_init;
	public int num_boom_max;
	public int boom_length_init;
	public int boom_length_max;
	public int speed_init;
	public int speed_max;
	public int num_kim;
	public int price;
	public int shop_id;
	
	public st_hero ()
	{
	}
}
