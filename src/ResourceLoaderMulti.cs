/*
 * Loads every sprite under one Resources path in a single LoadAll call and indexes them by sprite
 * name for later lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceLoaderMulti : MonoBehaviour
{
	protected Dictionary<string, Sprite> mapSprite;
	protected string path;

	public ResourceLoaderMulti(string value)
	{
		Init(value);
	}

	public void Init(string value)
	{
		mapSprite = new Dictionary<string, Sprite>();
		Sprite[] sprites = Resources.LoadAll<Sprite> (value);
		if (sprites != null) {
			for (int i = 0; i < sprites.Length; i++) {
				// Indexer assignment lets a later sprite with a duplicate name replace the earlier
				// one instead of throwing.
				mapSprite [sprites [i].name] = sprites [i];
			}
		} 
	}



	public Sprite getSprite(string key)
	{
		Sprite value = null;
		// Unknown keys return null rather than throwing.
		if (!mapSprite.TryGetValue (key, out value)) {
			return null;
		}
		return value;
	}

}
