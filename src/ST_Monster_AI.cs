/// <summary>
/// One monster AI row: id, name, level and find_distance.
/// </summary>
public class st_monster_ai
{
	public int id;
	public string name;
	public int level;
	public int find_distance;
	public st_monster_ai ()
	{
	}
}
