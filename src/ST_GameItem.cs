/// <summary>
/// One in-game pickup. prefab here is an int index, not a name.
/// </summary>
public class st_gameitem
{
	public int id;
	public string name;
	public int prefab;
	public string a;
	public st_gameitem ()
	{
	}
}
