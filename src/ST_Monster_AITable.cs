/*
 * Holds three monster AI entries, keyed 0 to 2, in a lazily built singleton. Each level equals its
 * key, and find_distance is 0, 2 and 3. Get throws on an unknown key, and getst_monster_aiByID
 * returns null.
 */
using System.Collections.Generic;

public class st_monster_aiTable
{
	private static st_monster_aiTable _instance;
	
	public Dictionary<int, st_monster_ai> VALUE;

	public st_monster_aiTable()
	{
		VALUE = new Dictionary<int, st_monster_ai> ();
	}

	public static st_monster_aiTable I {
		get {
			if (_instance == null) {
				_instance = new st_monster_aiTable ();
				_instance.load ();
			}
			return _instance;			
		}
	}

	public st_monster_ai Get (int id)
	{
		return VALUE [id];
	}

	public void load ()
	{
		st_monster_ai value;
		value = new st_monster_ai (); // monster ngu
		value.id = 0;
		// All three entries share this name, so only the key or level tells them apart.
		value.name = "monster ngu";
		value.level = 0;
		value.find_distance = 0;
		VALUE.Add (0, value);

		value = new st_monster_ai (); // monster ngu
		value.id = 1;
		value.name = "monster ngu";
		value.level = 1;
		value.find_distance = 2;
		VALUE.Add (1, value);

		value = new st_monster_ai (); // monster ngu
		value.id = 2;
		value.name = "monster ngu";
		value.level = 2;
		value.find_distance = 3;
		VALUE.Add (2, value);
	}

	public static st_monster_ai getst_monster_aiByID (int id)
	{
		if (!I.VALUE.ContainsKey (id)) {
			return null;
		}
		return I.VALUE [id];
	}
}
