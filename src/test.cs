/*
 * Plays a bang sound at start and again every frame.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	void Start ()
	{
		STSound.Instance.Play_bang (1);
	}
	
	void Update ()
	{
		STSound.Instance.Play_bang (1);
	}
}
