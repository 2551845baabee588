/*
 * One map button with current, unlocked and locked looks. g_arrow and g_not are switched together,
 * and is_lock records whether the locked look is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class TWSelectMapButton : MonoBehaviour
{
	public GameObject g_arrow;
	public GameObject g_not;
	public int ID_MISSION;

	/// <summary>
	/// Locked until updatethepage calls one of the setters.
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
		g_arrow.SetActive (true);
		g_not.SetActive (false);

	}

	public void setunlocked ()
	{
		is_lock = false;
		g_arrow.SetActive (false);
		g_not.SetActive (false);
	}

	public void setlocked ()
	{
		is_lock = true;
		g_arrow.SetActive (false);
		g_not.SetActive (true);

	}
}
