/*
 * Holds two inventory items, keyed 0 and 1, in a lazily built singleton. Get throws on an unknown
 * key, and getst_inventoryitemByID returns null.
 */
using System.Collections.Generic;

public class st_inventoryitemTable
{
	private static st_inventoryitemTable _instance;
	
	public Dictionary<int, st_inventoryitem> VALUE;

	public st_inventoryitemTable()
	{
		VALUE = new Dictionary<int, st_inventoryitem> ();
	}

	public static st_inventoryitemTable I {
		get {
			if (_instance == null) {
				_instance = new st_inventoryitemTable ();
				_instance.load ();
			}
			return _instance;			
		}
	}

	public st_inventoryitem Get (int id)
	{
		return VALUE [id];
	}

	public void load ()
	{
		st_inventoryitem value;
		value = new st_inventoryitem ();
		value.id = 0;
		value.name = "dasd";
		value.prefab_shop = "Kim";
		value.type = 0;
		// id2 7 equals the NEEDLE key in st_gameitemTable, and the next entry's id2 11 equals
		// CLOCK.
		value.id2 = 7;
		// Shop entries 12 and 13 are type 2 with id2 0 and 1, pointing back to these keys.
		value.shop_item = 12;
		value.is_use_ingame = true;
		VALUE.Add (0, value);

		value = new st_inventoryitem ();
		value.id = 1;
		value.name = "dasd";
		value.prefab_shop = "DongHo";
		value.type = 0;
		value.id2 = 11;
		value.shop_item = 13;
		value.is_use_ingame = true;
		VALUE.Add (1, value);
	}

	public static st_inventoryitem getst_inventoryitemByID (int id)
	{
		if (!I.VALUE.ContainsKey (id)) {
			return null;
		}
		return I.VALUE [id];
	}
}
