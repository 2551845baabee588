/*
 * Singleton component that stores a screen direction and a size, and calls SetPanel half a second
 * after Start.
 */
using UnityEngine;

public class SubPanelPosition : Singleton<SubPanelPosition>
{
	
	public ScreenDirection screenDirection;
	public float size;
	
	
	private Transform parent;
	private Transform child;
	
	private float ScaleSize;
	private float rateX;
	private float rateY;
	
	public enum ScreenDirection
	{
		horizontal,
		vertical
	}
	
	// Use this for initialization
	void Start ()
	{
		// Invoke finds the method by name, so renaming SetPanel silently stops this call.
		Invoke("SetPanel", 0.5f);
	}
	
	public void SetPanel()
	{
	}
}
