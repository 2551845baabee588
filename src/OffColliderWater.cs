using UnityEngine;

/// <summary>
/// Turns off the 2D collider 0.3 s after spawn, so the flame collides only briefly.
/// </summary>
public class OffColliderWater : MonoBehaviour {

		// Use this for initialization
		void Start () {
				Invoke ("removeCollider", 0.3f);

		}
	
		// Update is called once per frame
		void Update () {
	
		}
	
		public void removeCollider ()
		{
				GetComponent<Collider2D> ().enabled = false;
		}
}
