/*
 * Places bombs on the grid, runs their countdowns and marks the cells they threaten. AddABoom
 * fills an empty Map.MAP cell with the new bomb and sets owner, length and position on its
 * BoomSet. It adds the bomb to the static BOOMLIST and starts a countdown coroutine. After 25
 * ticks of 0.1 s, plus any pause, RealBoom gets each arm's reach from Map.CalcLengthOfBomb and
 * passes it to BoomSet.explode. CalcMAP2 goes through BOOMLIST, drops destroyed bombs and flags
 * the MAP2 cells on every live bomb's four arms as dangerous.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoomManager : MonoBehaviour
{
		/// <summary>
		/// Awake sets this, so it refers to the most recently awoken instance.
		/// </summary>
		public static BoomManager I;
		private static int nr;
		private static int nc;
		public static List<BoomSet> BOOMLIST = new List<BoomSet> ();
		/// <summary>
		/// Pairs 0 to 3 are the four straight directions, the only ones CalcMAP2_aboom walks; pairs
		/// 4 to 7 are diagonals.
		/// </summary>
		public static int[] D_X = new int[]{0,0,-1,1,1,1,-1,-1};
		public static int[] D_Y = new int[]{1,-1,0,0,1,-1,1,-1};

		void Awake ()
		{
				I = this;
		}
	
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{

		}
	
		public void AddABoom (Entity host, Vec2 pos, PlayerInfo info)
		{
				// A bomb goes only into an empty cell, so any other call does nothing.
				if (Map.MAP [pos.R] [pos.C] == null) {
						// getst_boomByID returns null for an unknown BOOM_INDEX, and reading
						// .prefab would then throw.
						string boomstr = st_boomTable.getst_boomByID (info.BOOM_INDEX).prefab;
						// If the prefab is missing, Resources.Load returns null and Instantiate
						// throws.
						GameObject boomobj = Instantiate (Resources.Load ("Boom/" + boomstr)) as GameObject;
						boomobj.transform.parent = this.transform;
						Vector3 newpos = Map.POS_CENTER [pos.R] [pos.C];
						newpos.z += 0.1f;
						boomobj.transform.localPosition = newpos; 
						boomobj.transform.localScale = Vector3.one * 160;
						// The cell is now non-null, so a second AddABoom on it does nothing while
						// this entry stays.
						Map.MAP [pos.R] [pos.C] = boomobj.GetComponent<MapItem> ();
						BoomSet boomset = boomobj.GetComponent<BoomSet> ();
						boomset.HOST = host;
						boomset.MY_LENGTH = info.BOOM_LENGTH;
						boomset.MY_POS = new Vec2 (pos.R, pos.C);
						// NUM_BOOM_CURRENT is counted up only when IsCanSetBoom allows it;
						// BoomSet.autodelete counts it back down.
						if (boomset.HOST.INFO.IsCanSetBoom ()) {
								boomset.HOST.INFO.NUM_BOOM_CURRENT++;
						}
						StartCoroutine (autoboomexploser (boomset, info.BOOM_LENGTH, pos));
						BOOMLIST.Add (boomset);
				}
		}

		IEnumerator autoboomexploser (BoomSet boomset, int length, Vec2 pos)
		{
				for (int i = 0; i < 25; i++) {
						yield return new WaitForSeconds (0.1f);
						// TIME_TO_BOOM goes 0, 4, 8 … 96 over the 25 ticks.
						boomset.TIME_TO_BOOM = i * 4;
				}
				// While paused the check repeats every 1.25 s, so after unpausing the explosion
				// can wait up to that long.
				while (GamePlay.IS_PAUSE) {				
						yield return new WaitForSeconds (1.25f);
				}
				RealBoom (boomset, length, pos);
		}

		public void RealBoom (BoomSet boomset, int length, Vec2 pos)
		{
				// A BoomSet destroyed in the meantime compares equal to null here and is skipped.
				if (boomset != null) {
						Vector4 reach = Map.CalcLengthOfBomb (pos.R, pos.C, length, boomset);
						// The reach maps x to top, y to bottom, w to right and z to left.
						boomset.explode ((int)reach.x, (int)reach.y, (int)reach.w, (int)reach.z);
				}
		}

		/// <summary>
		/// This is scratch storage that is overwritten for every cell CalcMAP2_aboom checks.
		/// </summary>
		private static Vec2 vec = new Vec2 ();

		private static void CalcMAP2_aboom (Vec2 v, int length)
		{
				for (int i = 0; i < 4; i++) {
						// For length 2 at (5,5), direction 0 checks (5,6), then (5,7).
						for (int j = 1; j <= length; j++) {
								vec.R = v.R + D_X [i] * j;
								vec.C = v.C + D_Y [i] * j;
								// Each continue skips only this cell, and cells further along the
								// arm are still checked.
								if (!Map.Is_Inside (vec)) {
										continue;
								} else {
										// A destroyed MapItem converts to false, just as null
										// does.
										if (Map.MAP [vec.R] [vec.C] && Map.MAP [vec.R] [vec.C].isCross)
												continue;
										if (Map.MAP2 [vec.R] [vec.C].IS_LOCK)
												continue;
										Map.MAP2 [vec.R] [vec.C].IS_DANGEROUS = true;
								}
						}
				}
		}

		public static void CalcMAP2 ()
		{
				for (int i = 0; i < BOOMLIST.Count; i++) {
						if (BOOMLIST [i] == null) {
								BOOMLIST.RemoveAt (i);
								// Moving back one keeps the element that shifted into slot i from
								// being skipped.
								i--;
						} else {
								CalcMAP2_aboom (BOOMLIST [i].MY_POS, BOOMLIST [i].MY_LENGTH);
						}
				}
		}
}
