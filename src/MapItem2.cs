/// <summary>
/// Per-cell planning record: score, bomb hint, lock and danger flags.
/// </summary>
public class MapItem2
{
    public int SCORE = 0;
    public bool SHOULD_DATBOM;
    public bool IS_LOCK;
    public bool IS_DANGEROUS;
    public MapItem2()
	{}
}
