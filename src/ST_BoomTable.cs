using System.Collections.Generic;

public class st_boomTable
{
	private static st_boomTable _instance;
	
	public Dictionary<int, st_boom> VALUE;

	public st_boomTable()
	{
		VALUE = new Dictionary<int, st_boom> ();
	}

	public static st_boomTable I {
		get {
			if (_instance == null) {
				_instance = new st_boomTable ();
				_instance.load ();
			}
			return _instance;			
		}
	}

	public st_boom Get (int id)
	{
		return VALUE [id];
	}

	/// <summary>
	/// Add throws on duplicate keys, so load can run only once per instance.
	/// </summary>
	public void load ()
	{
		st_boom value;
		value = new st_boom ();
		value.id = 0;
		value.name = "a";
		// BoomManager.AddABoom loads this name as Boom/boom0.
		value.prefab = "boom0";
		value.shop_id = 5;
		VALUE.Add (0, value);

		value = new st_boom ();
		value.id = 1;
		value.name = "a";
		value.prefab = "boom1";
		value.shop_id = 6;
		VALUE.Add (1, value);

		value = new st_boom ();
		value.id = 2;
		value.name = "a";
		value.prefab = "boom2";
		value.shop_id = 7;
		VALUE.Add (2, value);

		value = new st_boom ();
		value.id = 3;
		value.name = "a";
		value.prefab = "boom3";
		value.shop_id = 8;
		VALUE.Add (3, value);

		value = new st_boom ();
		value.id = 4;
		value.name = "a";
		value.prefab = "boom4";
		value.shop_id = 9;
		VALUE.Add (4, value);

		value = new st_boom ();
		value.id = 5;
		value.name = "a";
		value.prefab = "boom5";
		value.shop_id = 10;
		VALUE.Add (5, value);

		value = new st_boom ();
		value.id = 6;
		value.name = "a";
		value.prefab = "boom6";
		value.shop_id = 11;
		VALUE.Add (6, value);
	}

	public static st_boom getst_boomByID (int id)
	{
		if (!I.VALUE.ContainsKey (id)) {
			return null;
		}
		return I.VALUE [id];
	}
}
