/*
 * Drives an AI rival that walks the grid toward the best-scoring neighbouring cell in MAP2. While
 * unpaused and MOVING, Update either registers entry into a new cell through the inherited centre
 * check or keeps stepping along DIRECTION, and leaving the rectangle between Map.I.POSES[0] and
 * POSES[1] kills it. On each new cell OnMoveToOtherCell may drop a bomb, then FindNewTarget picks
 * the next cell and CalcDirection turns toward it. When no neighbour scores at least as well as
 * the current cell, the boss idles and retries after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class Boss : Entity {



	public Vec2 TARGET;
	public MonsterType TYPE;

	// Use this for initialization
	void Start () {
		base.Start();
	}


	
	// Update is called once per frame
	void Update () {

		if(GamePlay.IS_PAUSE){
			return;
		}
		if (GamePlay.IS_END_GAME) {
			return;
		}
		chua_tim = false;

		if(STAGE != EntityStage.MOVING){
			return;
		}
	
		if(!CheckMovetoOtherCell_Monster()){

			MoveToTarget();


		}

	
	
		if(transform.localPosition.x < Map.I.POSES[0].transform.localPosition.x || transform.localPosition.x > Map.I.POSES[1].transform.localPosition.x || transform.localPosition.y < Map.I.POSES[0].transform.localPosition.y || transform.localPosition.y > Map.I.POSES[1].transform.localPosition.y){
			Die();
		}
	}
	
	public Vector2 TARGET_CURRRENT_TEST;

	
	Vector3 velocity;

	int max_score;
	Vec2 vec = new Vec2();
	
	Vec2 max_vec = new Vec2();
	
	List<Vec2> vec2_list = new List<Vec2>();
	
	public override void MoveToTarget(){
		// IDLE and any direction value after it mean the boss is waiting, so it only checks
		// whether to bomb in place, then re-plans.
		if((int)DIRECTION >= (int)TDirection.IDLE){
			// Recheck uses BOOM_LENGTH + 1, as the cell-change path does.
			if(Map.MAP2[POS.R][POS.C].SHOULD_DATBOM && INFO.IsCanSetBoom() && Map.RecheckShouldDatBom(Map.MAP[POS.R][POS.C], Map.MAP2[POS.R][POS.C], POS.R,POS.C, INFO.BOOM_LENGTH + 1)){
				Boom();
				FindNewTarget(POS);

			}
			
			return;
		}
		
		if(POS.R == TARGET.R && POS.C == TARGET.C){
			OnMoveToOtherCell(POS);
		}
		else{
			Vec2 vec = POS + GamePlay.DIRECTION_INT[(int)DIRECTION];
			
			if(Map.Is_Inside(vec)){
				// A null cell is open floor, and a cell holding an item can be walked onto to
				// collect it; anything else blocks the step and sets chua_tim.
				if(Map.MAP[vec.R][vec.C] == null ||(Map.MAP[vec.R][vec.C] != null && Map.MAP[vec.R][vec.C].iItem != GameItemType.NONE)){
					
					MoveToMyDirection();	
					
				}
				else{
					
					chua_tim = true;	
					
				}
			}
			else{
				
				chua_tim = true;
				
			}
		}
	}
	
	public void MoveToMyDirection(){
		velocity = GamePlay.DIRECTION_FLOAT[(int)DIRECTION] * Time.deltaTime;
		
		velocity *= INFO.SPEED;
		
		transform.Translate(velocity);
		
		if(DIRECTION_last != DIRECTION){
			DIRECTION_last = DIRECTION;
			SetAnimationMove(DIRECTION);
		}
		
	}
	
	public void CalcDirection(){
		// Columns decide the direction only when the rows match; any row difference picks UP or
		// DOWN, with a larger target row meaning up.
		if(POS.R == TARGET.R){
			if(POS.C < TARGET.C){
				
				DIRECTION = TDirection.RIGHT;
				
			}else if(POS.C > TARGET.C){
				
				DIRECTION = TDirection.LEFT;
				
			}else{
				
				DoStop();
				
			}
		}else if(POS.R < TARGET.R){
			
			DIRECTION = TDirection.UP;
			
		}else if(POS.R > TARGET.R){
			
			DIRECTION = TDirection.DOWN;
			
		}else{
			
			DoStop();
			
		}
	}
	
	public override void OnMoveToOtherCell (Vec2 cell_pos)
	{
		POS = new Vec2(cell_pos.R, cell_pos.C);
		
		if(Map.MAP2[POS.R][POS.C].SHOULD_DATBOM && INFO.IsCanSetBoom() && Map.RecheckShouldDatBom(Map.MAP[POS.R][POS.C], Map.MAP2[POS.R][POS.C], POS.R, POS.C, INFO.BOOM_LENGTH + 1)){
			// Boom calls Map.CalcMAP2, so the FindNewTarget that follows reads scores that already
			// include the new bomb.
			Boom();
			FindNewTarget(POS);
		}else{
			FindNewTarget(POS);
		}
		
		// Depth comes from the first column of the new row in Map.POS, so the z order follows the
		// row.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Map.POS[POS.R][0].z);
	}
	
	
	public void FindNewTarget(Vec2 cell_pos){
		
		vec2_list.Clear();
		
		vec2_list.Add(new Vec2(POS.R, POS.C));
		
		// The current cell seeds the candidates, so the boss stays put unless a neighbour scores
		// at least as high; own score 2 with neighbours 5, 5 and 3 leaves the two 5 cells.
		int max_score = Map.MAP2[POS.R][POS.C].SCORE;
		
		max_vec = POS;
		
		for(int i = 0; i < 4; i++){
			
			vec.R = POS.R + BoomManager.D_Y[i];
			vec.C = POS.C + BoomManager.D_X[i];
			
			if(Map.Is_Inside(vec)){
				
				if(Map.MAP[vec.R][vec.C] != null && Map.MAP[vec.R][vec.C].isCross == false && Map.MAP[vec.R][vec.C].iItem == GameItemType.NONE){
					
					continue;
				
				}
				
				if(Map.MAP2[vec.R][vec.C].IS_LOCK){
					continue;
				}
				
				if(Map.MAP2[vec.R][vec.C].SCORE > max_score){
					
					max_score = Map.MAP2[vec.R][vec.C].SCORE;
					max_vec = new Vec2(vec.R, vec.C);
					vec2_list.Clear();
					
					vec2_list.Add(max_vec);    
					
				}else if(Map.MAP2[vec.R][vec.C].SCORE == max_score){
					
					vec2_list.Add(new Vec2(vec.R, vec.C));
					
				}
				
				
			}
			
			
		}
		
		 // Ties are broken at random; the list always holds the seed or a better neighbour, so
		 // Count is never zero.
		 TARGET = vec2_list[UnityEngine.Random.Range(0, vec2_list.Count)];
		
		TARGET_CURRRENT_TEST.x = TARGET.C;
		TARGET_CURRRENT_TEST.y = TARGET.R;
		if(TARGET.R == POS.R && TARGET.C == POS.C){
			DoStop();
			
			DIRECTION = TDirection.IDLE;
			
			// Stopping here leaves DIRECTION at IDLE, which MoveToTarget treats as waiting until
			// this retry re-plans.
			StartCoroutine(trytofindothertarget());
		}
		else{
			CalcDirection();
		}
	}
	
	IEnumerator trytofindothertarget(){
		yield return new WaitForSeconds(0.2f);

		if(INFO.IsCanSetBoom() && Map.MAP2[POS.R][POS.C].SHOULD_DATBOM && Map.RecheckShouldDatBom(Map.MAP[POS.R][POS.C], Map.MAP2[POS.R][POS.C], POS.R, POS.C, INFO.BOOM_LENGTH + 1)){
			Boom();
			FindNewTarget(POS);
		}
		else{
			FindNewTarget(POS);	
		}
	}
	
	public void DoStop(){
		
		SetAnimationIdle(DIRECTION);
	}
	

	
	void OnTriggerEnter2D(Collider2D other){
		switch(other.tag){
			
		case "water":
			Dying(true);
			break;
		case "player":
			
			Entity player = other.GetComponent<Entity>();
			// Touching a player trapped in the dying stage finishes them off; a trapped "player2"
			// is freed instead.
			if(player.STAGE == EntityStage.DYING){
				player.Die();
			}
			break;
		case "player2":
			Entity rival = other.GetComponent<Entity>();
			if(rival.STAGE == EntityStage.DYING){
				rival.Revise();
			}
			break;
		case "tile":
			
			MapItem map_item = other.GetComponent<MapItem>();
			
			if(map_item.iItem != GameItemType.NONE){
				
				GetItem(map_item.iItem);
				
				GameObject.Destroy(other.gameObject);
			}
			break;
		}
		
	}
	
} 
