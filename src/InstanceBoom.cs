/*
 * createBoom spawns the BoomSet prefab at (0,0,-1) and keeps its script. explode1 then explodes it
 * with the public top1 to left1 lengths, and does nothing before createBoom.
 */
using UnityEngine;

public class InstanceBoom : MonoBehaviour {
	public GameObject BoomSet;
	public BoomSet boomSetScript;
	public int top1, bottom1, right1, left1;
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}
	
		public void createBoom ()
		{
				GameObject newBoom = Instantiate (BoomSet, new Vector3 (0f, 0f, -1f), Quaternion.identity) as GameObject;
				boomSetScript = newBoom.GetComponent<BoomSet> ();
		}
	
		public void explode1 ()
		{
				if (boomSetScript != null) {
						Debug.Log ("explode");
						boomSetScript.explode (top1, bottom1, right1, left1);
				}
		}
}
