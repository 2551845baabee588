/*
 * Holds a default string and a storage key, and has no methods.
 */
using UnityEngine;

public class SuperString{
	private string VALUE_DEFAULT;
	private string KEY;
	public SuperString(string initv,string key){
		VALUE_DEFAULT = initv;
		KEY = key;
	}
}
