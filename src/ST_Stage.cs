/// <summary>
/// One stage: id, name, image name and starsNumLock value.
/// </summary>
public class st_stage
{
	public int id;
	public string name;
	public string image;
	public int starsNumLock;

	public st_stage()
	{

	}
}
