using System.Collections.Generic;

/// <summary>
/// In-game pickups keyed by id, loaded on first access through I.
/// </summary>
public class st_gameitemTable
{
	private static st_gameitemTable _instance;
	
	public Dictionary<int, st_gameitem> VALUE;

	public st_gameitemTable()
	{
		VALUE = new Dictionary<int, st_gameitem> ();
	}

	public static st_gameitemTable I {
		get {
			if (_instance == null) {
				_instance = new st_gameitemTable ();
				_instance.load ();
			}
			return _instance;			
		}
	}

	/// <summary>
	/// Throws for an unknown id. The static lookup returns null instead.
	/// </summary>
	public st_gameitem Get (int id)
	{
		return VALUE [id];
	}

	/// <summary>
	/// Every entry except NONE uses prefab equal to id minus 1. For example, KEY has id 8 and
	/// prefab 7. Keep that offset when adding entries.
	/// </summary>
	public void load ()
	{
		st_gameitem value;
		value = new st_gameitem (); // NONE
		value.id = 0; 
		value.name = "NONE";
		// The -1 sentinel marks the NONE entry, which has no prefab index. Code that indexes with
		// prefab must skip it.
		value.prefab = -1;  
		value.a = string.Empty;
		VALUE.Add (0, value);

		value = new st_gameitem (); // OWL
		value.id = 1; 
		value.name = "OWL";
		value.prefab = 0;  
		value.a = string.Empty;
		VALUE.Add (1, value);

		value = new st_gameitem (); // BOOST_RED
		value.id = 2; 
		value.name = "BOOST_RED";
		value.prefab = 1;  
		value.a = string.Empty;
		VALUE.Add (2, value);

		value = new st_gameitem (); // GOLD_BAG
		value.id = 3; 
		value.name = "GOLD_BAG";
		value.prefab = 2;  
		value.a = string.Empty;
		VALUE.Add (3, value);

		value = new st_gameitem (); // MANA
		value.id = 4; 
		value.name = "MANA";
		value.prefab = 3;  
		value.a = string.Empty;
		VALUE.Add (4, value);

		value = new st_gameitem (); // PANDA
		value.id = 5; 
		value.name = "PANDA";
		value.prefab = 4;  
		value.a = string.Empty;
		VALUE.Add (5, value);

		value = new st_gameitem (); // BOOST_BLUE
		value.id = 6; 
		value.name = "BOOST_BLUE";
		value.prefab = 5;  
		value.a = string.Empty;
		VALUE.Add (6, value);

		value = new st_gameitem (); // NEEDLE
		value.id = 7; 
		value.name = "NEEDLE";
		value.prefab = 6;  
		value.a = string.Empty;
		VALUE.Add (7, value);

		value = new st_gameitem (); // KEY
		value.id = 8; 
		value.name = "KEY";
		value.prefab = 7;  
		value.a = string.Empty;
		VALUE.Add (8, value);

		value = new st_gameitem (); // GOLD
		value.id = 9; 
		value.name = "GOLD";
		value.prefab = 8;  
		value.a = string.Empty;
		VALUE.Add (9, value);

		value = new st_gameitem (); // BIRD
		value.id = 10; 
		value.name = "BIRD";
		value.prefab = 9;  
		value.a = string.Empty;
		VALUE.Add (10, value);

		value = new st_gameitem (); // CLOCK
		value.id = 11; 
		value.name = "CLOCK";
		value.prefab = 10;  
		value.a = string.Empty;
		VALUE.Add (11, value);

		value = new st_gameitem (); // GHOST
		value.id = 12; 
		value.name = "GHOST";
		value.prefab = 11;  
		value.a = string.Empty;
		VALUE.Add (12, value);

		value = new st_gameitem (); // BUBBLE
		value.id = 13; 
		value.name = "BUBBLE";
		value.prefab = 12;  
		value.a = string.Empty;
		VALUE.Add (13, value);
	}

	/// <summary>
	/// Returns null for ids outside 0 to 13 rather than throwing.
	/// </summary>
	public static st_gameitem getst_gameitemByID (int id)
	{
		if (!I.VALUE.ContainsKey (id)) {
			return null;
		}
		return I.VALUE [id];
	}
}
