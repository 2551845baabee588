/*
 * Shows one bomb and its explosion. explode plays a sound and hides the bomb sprite. It then
 * spawns a centre piece plus, for each arm, mid pieces below that arm's length and an end piece at
 * it, spaced stepY vertically and stepX horizontally. An arm of length 0 gets no pieces.
 * autodelete follows: after 0.4 s it frees one of the host's bomb slots and clears IS_DANGEROUS,
 * and the object is destroyed about 0.3 s after that. explode writes into direct, which Start
 * allocates, so it cannot run before Start.
 */
using UnityEngine;
using System.Collections;

public class BoomSet : MonoBehaviour
{
		public GameObject bCenter;
		public GameObject bTop;
		public GameObject bTopMid;
		public GameObject bBottom;
		public GameObject bBottomMid;
		public GameObject bRight;
		public GameObject bRightMid;
		public GameObject bLeft;
		public GameObject bLeftMid;
		/// <summary>
		/// This sprite is hidden, and its world position is the origin for every explosion piece.
		/// </summary>
		public GameObject boom;
		private int[] direct;
		public int MY_LENGTH = 1;
		public Vec2 MY_POS;
		public BoomSet MY_PARENT;
		public Entity HOST;
		public bool IS_DANGEROUS;
		/// <summary>
		/// BoomManager's countdown writes this, rising from 0 to 96.
		/// </summary>
		public int TIME_TO_BOOM;
		/// <summary>
		/// explode1 uses these as the top, bottom, right and left lengths.
		/// </summary>
		public int top1, bottom1, right1, left1;
		// Use this for initialization
		void Start ()
		{
				TIME_TO_BOOM = 0;
				IS_DANGEROUS = true;
				direct = new int[4];
				StartCoroutine (set_isdangerous ());
		}

		IEnumerator set_isdangerous ()
		{
				// A zero-second wait resumes on a later frame, then sets the flag again.
				yield return new WaitForSeconds (0f);
				IS_DANGEROUS = true;
		}
	
		// Update is called once per frame
		void Update ()
		{

		}

		public void explode1 ()
		{
				Debug.Log ("explode");
				explode (top1, bottom1, right1, left1);
		}

		public void explode (int top, int bottom, int right, int left)
		{ 
				SoundManager.playOneShotBoom ();
				direct [0] = top;
				direct [1] = bottom;
				direct [2] = right;
				direct [3] = left;
				// stepY spaces the vertical arms and stepX the horizontal ones, in world units
				// per cell.
				float stepY = 33.88f;
				float stepX = 36.92f;
				boom.SetActive (false);
				Vector3 vt = boom.transform.position;
				GameObject go = Instantiate (bCenter, vt, Quaternion.identity) as GameObject;
				go.transform.parent = this.transform;
				go.transform.localScale = Vector3.one;
				// For top 2, bottom 0, right 3 and left 1, max is 3. The top arm gets a mid piece
				// at 1 and an end at 2. The right arm gets mids at 1 and 2 and an end at 3. The
				// left arm gets only an end at 1, and the bottom arm gets nothing.
				int max = top;
				if (max < bottom)
						max = bottom;
				if (max < right)
						max = right;
				if (max < left)
						max = left;
				for (int i = 1; i <= max; i++) {
						// vt is shared by all four arms, so each arm sets both coordinates again.
						vt.x = boom.transform.position.x;
						vt.y = stepY * i + boom.transform.position.y;
						if (i < top) {
								go = Instantiate (bTopMid, vt, Quaternion.identity) as GameObject;
								go.transform.parent = this.transform;
								go.transform.localScale = Vector3.one;
						} else if (i == top) {
								go = Instantiate (bTop, vt, Quaternion.identity) as GameObject;
								go.transform.parent = this.transform;
								go.transform.localScale = Vector3.one;
						}
		
						vt.y = -stepY * i + boom.transform.position.y;
						if (i < bottom) {
								go = Instantiate (bBottomMid, vt, Quaternion.identity) as GameObject;
								go.transform.parent = this.transform;
								go.transform.localScale = Vector3.one;
						} else if (i == bottom) {
								go = Instantiate (bBottom, vt, Quaternion.identity) as GameObject;
								go.transform.parent = this.transform;
								go.transform.localScale = Vector3.one;
						}
			
						vt.y = boom.transform.position.y;
						vt.x = stepX * i + boom.transform.position.x;
						if (i < right) {
								go = Instantiate (bRightMid, vt, Quaternion.identity) as GameObject;
								go.transform.parent = this.transform;
								go.transform.localScale = Vector3.one;		
						} else if (i == right) {
								go = Instantiate (bRight, vt, Quaternion.identity) as GameObject;
								go.transform.parent = this.transform;
								go.transform.localScale = Vector3.one;
						}
						
						vt.x = -stepX * i + boom.transform.position.x;
						if (i < left) {
								go = Instantiate (bLeftMid, vt, Quaternion.identity) as GameObject;
								go.transform.parent = this.transform;
								go.transform.localScale = Vector3.one;
						} else if (i == left) {
								go = Instantiate (bLeft, vt, Quaternion.identity) as GameObject;
								go.transform.parent = this.transform;
								go.transform.localScale = Vector3.one;
						}
				}

				StartCoroutine (autodelete ());
		}

		IEnumerator autodelete ()
		{
				yield return new WaitForSeconds (0.4f);
				// The guard keeps the host's bomb count from dropping below zero.
				if (HOST.INFO.NUM_BOOM_CURRENT > 0) {
						HOST.INFO.NUM_BOOM_CURRENT--;
				}
				IS_DANGEROUS = false;
				yield return new WaitForSeconds (0.25f);
				Destroy (gameObject, 0.05f);
		}
}
