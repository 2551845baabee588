/*
 * Holds five stages, keyed 0 to 4, in a lazily built singleton. Each image is sceneimages followed
 * by the key, and starsNumLock rises 0, 21, 43, 65, 88. Get throws on an unknown key, and
 * getst_stageByID returns null.
 */
using System.Collections.Generic;

public class st_stageTable
{
	private static st_stageTable _instance;
	
	public Dictionary<int, st_stage> VALUE;

	public st_stageTable()
	{
		VALUE = new Dictionary<int, st_stage> ();
	}

	public static st_stageTable I {
		get {
			if (_instance == null) {
				_instance = new st_stageTable ();
				_instance.load ();
			}
			return _instance;			
		}
	}

	public st_stage Get (int id)
	{
		return VALUE [id];
	}

	public void load ()
	{
		st_stage value;
		value = new st_stage ();
		value.id = 0;
		value.name = "Village";
		value.image = "sceneimages0";
		// Only stage 0 has starsNumLock 0; each later stage raises it by 21 to 23.
		value.starsNumLock = 0;
		VALUE.Add (0, value);

		value = new st_stage ();
		value.id = 1;
		value.name = "Laboratory";
		value.image = "sceneimages1";
		value.starsNumLock = 21;
		VALUE.Add (1, value);

		value = new st_stage ();
		value.id = 2;
		value.name = "Temple";
		value.image = "sceneimages2";
		value.starsNumLock = 43;
		VALUE.Add (2, value);

		value = new st_stage ();
		value.id = 3;
		value.name = "Sea";
		value.image = "sceneimages3";
		value.starsNumLock = 65;
		VALUE.Add (3, value);

		value = new st_stage ();
		value.id = 4;
		value.name = "Park";
		value.image = "sceneimages4";
		value.starsNumLock = 88;
		VALUE.Add (4, value);
	}

	public static st_stage getst_stageByID (int id)
	{
		if (!I.VALUE.ContainsKey (id)) {
			return null;
		}
		return I.VALUE [id];
	}
}
