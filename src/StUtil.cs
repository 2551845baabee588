/*
 * Groups static helpers for opening external pages, toggling 2D colliders under an object, mapping
 * world coordinates to screen pixels, and formatting or parsing integers.
 */
using UnityEngine;
using System;
using System.Globalization;

public class StUtil
{
	public static string TDEVICE_ID_UNIQUE = SystemInfo.deviceUniqueIdentifier;
	public static string BundleID = "com.example.animerun";
	public static string LinkGame = "http://m.game-portal.example/view.php?id=49";
	
	public static void ClickRate(MonoBehaviour m)
	{
		Application.OpenURL(LinkGame);
	}

	public static void ClickBigKool(MonoBehaviour m)
	{
		Application.OpenURL("http://m.game-portal.example/view.php?id=16");
	}
	
	public static void ClickTwitter()
	{
		Application.OpenURL("fb://page/YOUR_PAGE_ID");
	}
	
	public static void ClickFace()
	{
		Application.OpenURL("fb://page/YOUR_PAGE_ID");
	}
	
	public static void ClickALNELIN()
	{
		Application.OpenURL("http://m.game-portal.example/");
	}
	
	// enable/disable all collider except the game object here
	public static void activateAllExcept(GameObject obj, bool activate, string _except = "")
	{
		// GetComponentsInChildren includes the object itself and, by default, only active
		// children; every collider is switched except those on objects whose name equals _except.
		Component[] comp = obj.GetComponentsInChildren<Collider2D>();
		foreach(var o in comp)
		{
			if((o as Collider2D).gameObject.name != _except)
			{
				(o as Collider2D).enabled = activate;
			}
		}
	}
	
	public static Vector2 convertWorldtoGUI(float x, float y)
	{
		// Treats the visible world as 2 units tall and centred on the origin; e.g. on 1920x1080 it
		// is about 3.56 wide, so (0,0) maps to (960,540), with y flipped so that GUI y grows
		// downward.
		float worldHeight = 2;
		float worldLength = worldHeight*Screen.width/Screen.height;
		
		float xDis = x - (-worldLength/ 2);
		float yDis = y - (worldHeight/2);
		yDis = yDis * -1;
		
		float rateX = xDis/worldLength;
		float rateY = yDis/worldHeight;
		
		return new Vector2(Screen.width*rateX, Screen.height*rateY );
		
	}
	
	public static string convertString(int value)
	{
		// N0 with the invariant culture gives comma-grouped digits and no decimals, e.g. 1234567
		// becomes 1,234,567.
		return value.ToString("N0", CultureInfo.InvariantCulture);
	}
	
	
	public static int[] convertArrayInt(string[] strArr)
	{
		int[] intArr = new int[strArr.Length];
		
		for(int i=0; i < strArr.Length ; ++i)
		{
			try{
				// An entry that fails to parse is logged and left as 0, so the result keeps the
				// input's length.
				intArr[i] = int.Parse( strArr[i]);
			}catch(Exception e)
			{
				Debug.Log(e.Message);
			}
		}
		
		return intArr;
	}
}
