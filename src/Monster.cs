/*
 * Moves an enemy along a list of waypoints and switches to chasing the local player when they come
 * within range. Init needs at least two points from SetPath before Start. On reaching TARGET,
 * OnMoveToTarget picks the next waypoint, forward or reversed, or the player's cell, and
 * CalcDirection turns toward it. A blocked path step or a bomb ahead flips the path order, and
 * turns caps how often that can recurse in one frame.
 */
using UnityEngine;
using System.Collections.Generic;
public class Monster : Entity {

	public Vec2 TARGET;

	public List<Vec2> PATH;
	public int PATH_INDEX;

	public MonsterType TYPE;

	public Cell CURRENT_ITEM;

	public st_monster_ai ST_MONSTER_AI;

	public bool IS_REVERT_PATH = false;

	public bool IS_FOLLOW_PATH = true;
	// Use this for initialization


	void Start () {
		base.Start();

		Init();
	}
	
	// Update is called once per frame
	void Update () {

		if(GamePlay.IS_PAUSE){
			return;
		}

		if(GamePlay.IS_END_GAME){

			return;

		}


		if(STAGE == EntityStage.DEAD){
			return;
		}

		chua_tim = false;
		// Reset per frame together with chua_tim, so each frame gets a fresh budget of path turns
		// and one blocked re-plan.
		turns = 0;


		CheckMovetoOtherCell_Monster();

		MoveToTarget();
		

		return;



	}



	public override void OnMoveToOtherCell (Vec2 cell_pos)
	{
		POS = new Vec2(cell_pos.R, cell_pos.C);
		

		if(POS.Bang(TARGET)){

			OnMoveToTarget(POS, FindMyHero(ST_MONSTER_AI.find_distance));

		}else{

			// The radius is one smaller than on arrival, minimum 1: with find_distance 3, a player
			// three cells away starts a chase at the target but is dropped here, sending the
			// monster back to its current waypoint.
			if(FindMyHero(Mathf.Max(1, ST_MONSTER_AI.find_distance - 1)) == null){
				TARGET = PATH[PATH_INDEX];
			}
			CalcDirection();
		}

		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Map.POS_CENTER[POS.R][POS.C].z);
	}

	
	public void SetPath(Vec2 v0, Vec2 v1,Vec2 v2 = null, Vec2 v3 = null){
		
		PATH = new List<Vec2>();
		
		PATH.Add(v0);
		PATH.Add(v1);
		
		if(v2 != null)
			PATH.Add(v2);
		
		if(v3 != null)
			PATH.Add(v3);
		
	}
	
	public void SetPath(List<Vec2> paths){
		
		PATH = new List<Vec2>();
		
		for(int i = 0; i < paths.Count; i++){
			
			PATH.Add(paths[i]);
			
		}
		
	}
	
	public void Init(){
		
		transform.localPosition = Map.POS_CENTER[PATH[0].R][PATH[0].C];
		
		POS = new Vec2(PATH[0]);
		
		PATH_INDEX = 1;
		
		TARGET = PATH[1];
		
		CalcDirection();	
		
	}
	
	

	
	
	public void CalcDirection(){
		
		if(POS.R == TARGET.R){
			if(POS.C < TARGET.C){
				
				if(IS_FOLLOW_PATH){
					
					if(!Try_CalcDirection_Right()){
						// In path mode a blocked step reverses the path order and retargets to the
						// neighbouring waypoint on the other side.
						IS_REVERT_PATH = !IS_REVERT_PATH;
						
						OnMoveToTarget(POS);
					}
					
				}else{
					
					// In chase mode a blocked axis tries the two perpendicular moves before giving
					// up.
					TryToCalcDirectionLeftorRight(TDirection.RIGHT);
					
				}
				
			}else if(POS.C > TARGET.C){
				
				if(IS_FOLLOW_PATH){
					
					
					if(!Try_CalcDirection_Left()){
						IS_REVERT_PATH = !IS_REVERT_PATH;
						OnMoveToTarget(POS);
					}
					
				}else{
					
					TryToCalcDirectionLeftorRight(TDirection.LEFT);
					
					
				}
				
				
			}else{
				
			}
		}else if(POS.R < TARGET.R){
			if(IS_FOLLOW_PATH){
				if(!Try_CalcDirection_Top()){
					IS_REVERT_PATH = !IS_REVERT_PATH;
					OnMoveToTarget(POS);
					
				}
				
				
				
			}else{
				
				TryToCalcDirectionUporDown(TDirection.UP);
				
			}
			
			
		}else if(POS.R > TARGET.R){
			
			
			if(IS_FOLLOW_PATH){
				
				if(!Try_CalcDirection_Down()){
					IS_REVERT_PATH = !IS_REVERT_PATH;
					OnMoveToTarget(POS);
				}
			}else{
				
				TryToCalcDirectionUporDown(TDirection.DOWN);
				
			}
			
			
		}else{
			
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "water"){
			Die();
		}
	}
	
	void OnCollision2DEnter(Collision2D other){
		Debug.Log("chua xu li");
	}

	public Vec2 FindMyHero(int length){

		// The range is a square: both the row and the column gap must be within length.
		if((Mathf.Abs(TControl.MY_PLAYER.POS.R - POS.R) <= length) 
		   && (Mathf.Abs(TControl.MY_PLAYER.POS.C - POS.C) <= length)){
			return TControl.MY_PLAYER.POS;
		}
		
		return null;

	}

	

	public override void MoveToTarget(){

		if(POS.R == TARGET.R && POS.C == TARGET.C){
			OnMoveToOtherCell(POS);
		}
		else{
			
			Vec2 vec = POS + GamePlay.DIRECTION_INT[(int)DIRECTION];
			
			if(Map.Is_Inside(vec)){
				if(Map.MAP[vec.R][vec.C] == null ||(Map.MAP[vec.R][vec.C] != null && Map.MAP[vec.R][vec.C].iItem != GameItemType.NONE)){
					
					MoveToMyDirection();	
					
				}
				else{
					if(Map.Is_Inside(vec) && Map.MAP[vec.R][vec.C] != null && Map.MAP[vec.R][vec.C].isBomb){
						
						IS_REVERT_PATH = !IS_REVERT_PATH;
						OnMoveToTarget(POS);
						
					}else if(!chua_tim){
						
						// Setting chua_tim before CalcDirection stops the perpendicular fallback,
						// which calls MoveToTarget again, from recursing more than once per frame.
						chua_tim = true;
						
						CalcDirection();
					}
				}
			}
			else{
				if(Map.Is_Inside(vec) && Map.MAP[vec.R][vec.C] != null && Map.MAP[vec.R][vec.C].isBomb){
					
					IS_REVERT_PATH = !IS_REVERT_PATH;
					OnMoveToTarget(POS);
					
				}else if(!chua_tim){
					
					chua_tim = true;
					
					CalcDirection();
				}
			}
		}
	}


	
	// Path turns this frame: with both ways blocked the monster waits instead of flipping between
	// its two waypoints forever.
	int turns;

	public override void OnMoveToTarget (Vec2 cell_pos, Vec2 target = null)
	{
		// Beyond three turns in one frame the call does nothing, leaving the current target and
		// direction as they are.
		if(++turns > 3){
			return;
		}
					
		if(target == null){

			IS_FOLLOW_PATH = true;
			if(IS_FOLLOW_PATH){
				
				if(!IS_REVERT_PATH){
					PATH_INDEX++;
					// Indices wrap: with three waypoints, going forward from 2 gives 0 and going
					// back from 0 gives 2.
					if(PATH_INDEX >= PATH.Count){
						
						PATH_INDEX = 0;
						
					}
					TARGET = PATH[PATH_INDEX];
				}else{
					
					PATH_INDEX--;
					if(PATH_INDEX < 0){
						
						PATH_INDEX = PATH.Count - 1;
						
					}
					TARGET = PATH[PATH_INDEX];
				}
			}else{
					
			}
		}else{
			
			// A given target, the player's cell, switches to chase mode, where CalcDirection uses
			// the perpendicular fallbacks.
			IS_FOLLOW_PATH = false;
			
			TARGET = target;
			
		}
	

		
		CalcDirection();
		
	}
}
