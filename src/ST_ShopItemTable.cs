/*
 * Holds 15 shop entries, keyed 0 to 14, in a lazily built singleton. type picks the table that id2
 * points into: 0 means st_heroTable, 1 st_boomTable, 2 st_inventoryitemTable and 3 st_effectTable.
 * Each target row stores this key back in its shop_id or shop_item. Get throws on an unknown key,
 * and getst_shopitemByID returns null.
 */
using System.Collections.Generic;

public class st_shopitemTable
{
	private static st_shopitemTable _instance;
	
	public Dictionary<int, st_shopitem> VALUE;

	public st_shopitemTable()
	{
		VALUE = new Dictionary<int, st_shopitem> ();
	}

	public static st_shopitemTable I {
		get {
			if (_instance == null) {
				_instance = new st_shopitemTable ();
				_instance.load ();
			}
			return _instance;			
		}
	}

	public st_shopitem Get (int id)
	{
		return VALUE [id];
	}

	public void load ()
	{
		st_shopitem value;
		value = new st_shopitem (); // Bazzy
		value.id = 0;
		value.name = "Bazzy";
		value.prefab = "Character1";
		// Within each type, price rises by 1000 per entry: heroes 1000 to 5000, bombs 1000 to
		// 7000.
		value.price = 1000;
		value.type = 0;
		value.id2 = 0;
		VALUE.Add (0, value);
		
		value = new st_shopitem (); // Dazo
		value.id = 1;
		value.name = "Dazo";
		value.prefab = "Character2";
		value.price = 2000;
		value.type = 0;
		value.id2 = 1;
		VALUE.Add (1, value);
		
		value = new st_shopitem (); // Mercy
		value.id = 2;
		value.name = "Mercy";
		value.prefab = "Character3";
		value.price = 3000;
		value.type = 0;
		value.id2 = 2;
		VALUE.Add (2, value);
		
		value = new st_shopitem (); // Liza
		value.id = 3;
		value.name = "Liza";
		value.prefab = "Character4";
		value.price = 4000;
		value.type = 0;
		// id2 is 4 because Liza is keyed 4 in st_heroTable.
		value.id2 = 4;
		VALUE.Add (3, value);
		
		value = new st_shopitem (); // Dva
		value.id = 4;
		value.name = "Dva";
		value.prefab = "Character5";
		value.price = 5000;
		value.type = 0;
		// id2 is 3 because Dva is keyed 3 in st_heroTable.
		value.id2 = 3;
		VALUE.Add (4, value);

		value = new st_shopitem (); // Water
		value.id = 5;
		value.name = "Water";
		value.prefab = "Boom1";
		value.price = 1000;
		value.type = 1;
		// For the bomb entries, id2 0 to 6 are the st_boomTable keys, and each of those rows has
		// shop_id equal to this key.
		value.id2 = 0;
		VALUE.Add (5, value);

		value = new st_shopitem (); // InkB
		value.id = 6;
		value.name = "InkB";
		value.prefab = "Boom2";
		value.price = 2000;
		value.type = 1;
		value.id2 = 1;
		VALUE.Add (6, value);

		value = new st_shopitem (); // HearthB
		value.id = 7;
		value.name = "HearthB";
		value.prefab = "Boom3";
		value.price = 3000;
		value.type = 1;
		value.id2 = 2;
		VALUE.Add (7, value);

		value = new st_shopitem (); // Rainbow
		value.id = 8;
		value.name = "Rainbow";
		value.prefab = "Boom4";
		value.price = 4000;
		value.type = 1;
		value.id2 = 3;
		VALUE.Add (8, value);

		value = new st_shopitem (); // Kitty
		value.id = 9;
		value.name = "Kitty";
		value.prefab = "Boom5";
		value.price = 5000;
		value.type = 1;
		value.id2 = 4;
		VALUE.Add (9, value);

		value = new st_shopitem (); // PokeBo
		value.id = 10;
		value.name = "PokeBo";
		value.prefab = "Boom6";
		value.price = 6000;
		value.type = 1;
		value.id2 = 5;
		VALUE.Add (10, value);

		value = new st_shopitem (); // Panda
		value.id = 11;
		value.name = "Panda";
		value.prefab = "Boom7";
		value.price = 7000;
		value.type = 1;
		value.id2 = 6;
		VALUE.Add (11, value);

		// prefab names for the type 2 entries equal prefab_shop in st_inventoryitemTable.
		value = new st_shopitem (); // Niddle
		value.id = 12;
		value.name = "Niddle";
		value.prefab = "Kim";
		value.price = 1000;
		value.type = 2;
		value.id2 = 0;
		VALUE.Add (12, value);

		value = new st_shopitem (); // Clock
		value.id = 13;
		value.name = "Clock";
		value.prefab = "DongHo";
		value.price = 1000;
		value.type = 2;
		value.id2 = 1;
		VALUE.Add (13, value);

		value = new st_shopitem (); // Shadow
		value.id = 14;
		value.name = "Shadow";
		value.prefab = "BongMo";
		value.price = 2000;
		// Type 3 with id2 0 points to effect 0, whose shop_item is 14.
		value.type = 3;
		value.id2 = 0;
		VALUE.Add (14, value);
	}

	public static st_shopitem getst_shopitemByID (int id)
	{
		if (!I.VALUE.ContainsKey (id)) {
			return null;
		}
		return I.VALUE [id];
	}
}
