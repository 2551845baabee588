/*
 * Holds five heroes, keyed 0 to 4, in a lazily built singleton. Get throws on an unknown key, and
 * getst_heroByID returns null. Every hero has num_kim 1 and is capped at 7 bombs, length 7 and
 * speed 210. Starting values vary: bombs 1 or 2, length 1 or 2, speed 90 to 130.
 */
using System.Collections.Generic;

public class st_heroTable
{
	private static st_heroTable _instance;
	
	public Dictionary<int, st_hero> VALUE;

	public st_heroTable()
	{
		VALUE = new Dictionary<int, st_hero> ();
	}

	public static st_heroTable I {
		get {
			if (_instance == null) {
				_instance = new st_heroTable ();
				_instance.load ();
			}
			return _instance;			
		}
	}

	public st_hero Get (int id)
	{
		return VALUE [id];
	}

	/// <summary>
	/// Entries are not added in id order. Liza is keyed 4 and Dva is keyed 3, while prefab follows
	/// insertion order, 0 to 4. Always look up by key.
	/// </summary>
	public void load ()
	{
		st_hero value;
		value = new st_hero (); // Bazzy
		value.id = 0;
		value.name = "Bazzy";
		// Each shop_id is a st_shopitemTable key whose type 0 entry has id2 equal to this hero's
		// key.
		value.prefab = 0;
		value.num_boom_init = 1;
		value.num_boom_max = 7;
		value.boom_length_init = 1;
		value.boom_length_max = 7;
		// Starting speed ranges from 90 for Bazzy to 130 for Mercy; every hero shares the 210 cap.
		value.speed_init = 90;
		value.speed_max = 210;
		value.num_kim = 1;
		value.price = 0;
		value.shop_id = 0;
		VALUE.Add (0, value);

		value = new st_hero (); // Dazo
		value.id = 1;
		value.name = "Dazo";
		value.prefab = 1;
		value.num_boom_init = 1;
		value.num_boom_max = 7;
		value.boom_length_init = 2;
		value.boom_length_max = 7;
		value.speed_init = 110;
		value.speed_max = 210;
		value.num_kim = 1;
		value.price = 1000;
		value.shop_id = 1;
		VALUE.Add (1, value);

		value = new st_hero (); // Mercy
		value.id = 2;
		value.name = "Mercy";
		value.prefab = 2;
		value.num_boom_init = 1;
		value.num_boom_max = 7;
		value.boom_length_init = 2;
		value.boom_length_max = 7;
		value.speed_init = 130;
		value.speed_max = 210;
		value.num_kim = 1;
		value.price = 2000;
		value.shop_id = 2;
		VALUE.Add (2, value);

		value = new st_hero (); // Liza
		value.id = 4;
		value.name = "Liza";
		value.prefab = 3;
		value.num_boom_init = 1;
		value.num_boom_max = 7;
		value.boom_length_init = 2;
		value.boom_length_max = 7;
		value.speed_init = 110;
		value.speed_max = 210;
		value.num_kim = 1;
		value.price = 1000;
		value.shop_id = 3;
		// Key 4 has shop_id 3, and shop entry 3 has id2 4 pointing back here.
		VALUE.Add (4, value);

		value = new st_hero (); // Dva
		value.id = 3;
		value.name = "Dva";
		value.prefab = 4;
		// Dva is the only hero that starts with two bombs.
		value.num_boom_init = 2;
		value.num_boom_max = 7;
		value.boom_length_init = 1;
		value.boom_length_max = 7;
		value.speed_init = 100;
		value.speed_max = 210;
		value.num_kim = 1;
		value.price = 3000;
		value.shop_id = 4;
		// Key 3 has shop_id 4, and shop entry 4 has id2 3 pointing back here.
		VALUE.Add (3, value);
	}

	public static st_hero getst_heroByID (int id)
	{
		if (!I.VALUE.ContainsKey (id)) {
			return null;
		}
		return I.VALUE [id];
	}
}
