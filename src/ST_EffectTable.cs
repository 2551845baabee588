/*
 * Holds one effect, keyed 0, in a lazily built singleton. Get throws on an unknown key, and
 * getst_effectByID returns null.
 */
using System.Collections.Generic;

public class st_effectTable
{
	private static st_effectTable _instance;
	
	public Dictionary<int, st_effect> VALUE;

	public st_effectTable()
	{
		VALUE = new Dictionary<int, st_effect> ();
	}

	public static st_effectTable I {
		get {
			if (_instance == null) {
				_instance = new st_effectTable ();
				_instance.load ();
			}
			return _instance;			
		}
	}

	public st_effect Get (int id)
	{
		return VALUE [id];
	}

	public void load ()
	{
		st_effect value;
		value = new st_effect ();
		value.id = 0;
		value.name = "a";
		value.prefab = "beffectSet";
		// Shop entry 14 is type 3 with id2 0, which points back to this key.
		value.shop_item = 14;
		VALUE.Add (0, value);
	}

	public static st_effect getst_effectByID (int id)
	{
		if (!I.VALUE.ContainsKey (id)) {
			return null;
		}
		return I.VALUE [id];
	}
}
