/*
 * One level button with three looks: current (arrow), unlocked, and locked (padlock). Each setter
 * records is_lock and toggles both objects so only the matching look shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class TWSelectLevelButton : MonoBehaviour
{
	public GameObject g_arrow_active;
	public GameObject g_lock;
	public GameObject[] g_stars;
	public Text TEXT;
	public int ID_MISSION;

	/// <summary>
	/// Starts locked until updatethepage calls a setter.
	/// </summary>
	private bool is_lock = true;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnClick ()
	{
		Debug.Log (1);
	}

	public void setarrowhere ()
	{
		is_lock = false;
		g_arrow_active.SetActive (true);
		g_lock.SetActive (false);

	}

	public void setunlocked ()
	{
		is_lock = false;
		g_arrow_active.SetActive (false);
		g_lock.SetActive (false);
	}

	public void setlocked ()
	{
		is_lock = true;
		g_arrow_active.SetActive (false);
		g_lock.SetActive (true);

	}
}
