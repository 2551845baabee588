/*
 * Loads sprites by name from Resources under a path prefix and caches each result, so repeated
 * requests for one key read the dictionary instead of loading again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceLoader
{
	protected Dictionary<string, Sprite> mapSprite;
	protected string path;

	public ResourceLoader()
	{
		path = "";
		mapSprite = new Dictionary<string, Sprite>();
	}

	public ResourceLoader(string value)
	{
		path = value;
		mapSprite = new Dictionary<string, Sprite>();
	}

	public void setPath(string value)
	{
		path = value;
	}

	public Sprite getSprite(string type)
	{
		Sprite sprite;
		if (!mapSprite.TryGetValue(type, out sprite)) {
			// The path is concatenated directly, so it must end with its own separator, e.g.
			// "Icons/" plus "3" loads Icons/3.
			sprite = Resources.Load<Sprite> (path + type);
			// A failed load caches null as well, so a missing sprite is not retried, and setPath
			// does not clear entries loaded under the old prefix.
			mapSprite.Add (type, sprite);
		}

		return sprite;
	}

	public Sprite getSprite(int type)
	{
		return getSprite(type.ToString());
	}

	public Sprite getSpriteDisable(int type)
	{
		return getSprite(type.ToString());
	}

}
