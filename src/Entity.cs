/*
 * Base behaviour for grid characters: it maps world position to a grid cell, moves along the
 * current direction, plays the matching animations and runs the life cycle MOVING, DYING, DEAD.
 * Subclasses override MoveToTarget, OnMoveToOtherCell and OnMoveToTarget, and the shared code here
 * calls those hooks. Dying starts a 4 second timer to Die, which Revise cancels. Die destroys the
 * object after 0.8 seconds and, for enemies, removes it from the enemy list, declaring a win when
 * none remain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Entity : MonoBehaviour {

	public Vec2 POS = new Vec2();

	public TDirection DIRECTION;
	
	public Body MY_BODY;

	public TDirection DIRECTION_last = TDirection.DOWN;

	public Animator ANIM;

	/// <summary>
	/// Direction values index these arrays and GamePlay.DIRECTION_INT in the order up, right, down,
	/// left.
	/// </summary>
	static string[] ANIMMOVENAME = new string[]{"UpMove", "RightMove", "DownMove", "LeftMove"};
	
	static string[] ANIMIDLENAME = new string[]{"UpIdle", "RightIdle", "DownIdle", "LeftIdle"};

	bool is_idle;

	public PlayerInfo INFO;

	public EntityStage STAGE;

	public bool is_mine;

	/// <summary>
	/// Set when the step ahead is blocked; subclasses clear it each frame, so the blocked reaction
	/// runs at most once per frame.
	/// </summary>
	public bool chua_tim;

	public List<GameObject> EffList;

	// Use this for initialization
	public void Start () {
		ANIM = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	float r,c;
	int r_i,c_i;


	public bool CheckMovetoOtherCell_Monster(){
		
		// The integer part of r and c is the grid cell and the fraction is the offset inside it:
		// with cell height 1 and y 3.5 above POINT, row 3 at its centre. Truncation maps offsets
		// between -1 and 0 to cell 0 too.
		r = (transform.localPosition.y - Map.POINT.y) / Map.CELL_HEIGHT;
		c = (transform.localPosition.x - Map.POINT.x) / Map.CELL_WIDTH;
		
		r_i = (int)r;
		c_i = (int)c;
		
		if(r_i != POS.R || c_i != POS.C){
			
			r -= r_i;
			c -= c_i;
			
			// The change counts only within the middle fifth of the new cell on both axes, so the
			// entity is near centred before re-planning.
			if(r > 0.4f && r < 0.6f && c > 0.4f && c < 0.6f){
				OnMoveToOtherCell(new Vec2(r_i ,c_i));
				return true;
			}
			
		}
		return false;
	}
	
	public void CheckMovetoOtherCell_Boss(){
		
		r = (transform.localPosition.y - Map.POINT.y)/Map.CELL_HEIGHT;
		c = (transform.localPosition.x - Map.POINT.x)/Map.CELL_WIDTH;
		
		r_i = (int)r;
		c_i = (int)c;
		
		if(r_i != POS.R || c_i != POS.C){
			
			r -= r_i;
			c -= c_i;
			
			// The looser 0.1 to 0.9 window accepts the change once the entity is well inside the
			// new cell.
			if(r > 0.1f && r < 0.9f && c > 0.1f && c < 0.9f){
				
				OnMoveToOtherCell(new Vec2(r_i ,c_i));
				
			}
			
		}
		
	}

	public void CheckMovetoOtherCell_Myplay(){
		
		r = (transform.localPosition.y - Map.POINT.y)/Map.CELL_HEIGHT;
		c = (transform.localPosition.x - Map.POINT.x)/Map.CELL_WIDTH;

		r_i = (int)r;
		c_i = (int)c;

		if(r_i != POS.R || c_i != POS.C){
			r = r - r_i;
			c = c - c_i;

			// No centring check here: the cell changes as soon as the integer part differs.
			OnMoveToOtherCell(new Vec2(r_i ,c_i));
		}
	}


		
	public void Boom(){

		if(!INFO.IsCanSetBoom()){
			return;
		}

		SoundManager.playOnShotPutbubble();
		
		if(STAGE != EntityStage.MOVING){
			return;
		}
		
		BoomManager.I.AddABoom(this, POS, INFO);
		
		// Recomputing MAP2 right away lets AI scoring see the new bomb.
		Map.CalcMAP2();
		
		
	}

	public virtual void OnMoveToOtherCell (Vec2 cell_pos)
	{
		Debug.Log("dng goi ham virtula");
	}

	public void SetAnimationMove(TDirection direction){


		if(STAGE != EntityStage.MOVING){
			return;
		}
		
		// Clearing is_idle lets the next SetAnimationIdle play again.
		is_idle = false;
		
		ANIM.Play(ANIMMOVENAME[(int)direction]);

		if(EffList != null && EffList.Count > 0){

			SetEffect((int)direction);

		}
	}

	void SetEffect(int move){

		if(!is_mine){
			return;
		}

		// Effects follow direction only for the local player with no effect selected; EffList
		// needs at least four entries, and -1 hides them all.
		if(Inventory.SELECTED_EFFECT_ID.Get() != 0){
			return;
		}

		for(int i = 0 ; i < 4; i++){
			
			EffList[i].SetActive(i == move);
			
		}

	}

	public void SetAnimationIdle(TDirection direction){
		if(STAGE != EntityStage.MOVING){
			return;
		}
		
		if(is_idle){
			return;
		}
		// Resetting DIRECTION_last makes the next MoveToMyDirection replay the move animation even
		// if the direction is unchanged.
		DIRECTION_last = TDirection.IDLE;
		
		is_idle = true;
		
		if(DIRECTION != TDirection.IDLE){
			ANIM.Play(ANIMIDLENAME[(int)direction]);
			
			if(EffList != null && EffList.Count > 0){
				
				SetEffect(-1);
				
			}
		}
	}

	public void Dying(bool is_try_to_revise = false){

		// Repeat calls while already dying are ignored, so the 4 second timer is not restarted.
		if(STAGE == EntityStage.DYING){
			return;
		}
		
		SoundManager.playOneShotDing();
		
		ANIM.Play("Dying");
		
		if(EffList != null && EffList.Count > 0){
			
			SetEffect(-1);
			
		}
		
		STAGE = EntityStage.DYING;
		if(changetodie_bien != null){
			StopCoroutine(changetodie_bien);
		}
		changetodie_bien = changetodie();
		StartCoroutine(changetodie_bien);

		if(is_try_to_revise){

			// After 1.5 seconds, a still-dying entity spends a needle through UseKim.
			StartCoroutine(try_to_revise());
		
		}


	

	}

	IEnumerator try_to_revise(){
		yield return new WaitForSeconds(1.5f);

		if(STAGE == EntityStage.DYING){
			UseKim();
		}
	}
	
	public void Die(){
		
		ANIM.Play("GoDie");
		
		SoundManager.playOneShotBreakup();
		STAGE = EntityStage.DEAD;
		
		if(realdie_bien != null){
			StopCoroutine(realdie_bien);
		}
		
		realdie_bien = realdie();
		
		
		StartCoroutine(realdie_bien);
	

		if(is_mine){
			GamePlay.I.SetLose();
		}
	
	}


	public void Revise(){

		SoundManager.playOnShotLucky();

		if(changetodie_bien != null){
			StopCoroutine(changetodie_bien);
		}

		ANIM.Play("Freed");

		STAGE = EntityStage.MOVING;
	}


	IEnumerator realdie_bien; 
	
	IEnumerator realdie(){
		
		yield return new WaitForSeconds(0.8f);
		
		// Destroy takes effect at the end of the frame, so RemoveMe still runs on this object.
		GameObject.Destroy(gameObject);
		if(!is_mine){
			RemoveMe();
		}
	}

	public void RemoveMe(){

		for(int i = 0; i < PlayerManger.ENEMY_LIST.Count; i++){

			if(PlayerManger.ENEMY_LIST[i] == this){

				PlayerManger.ENEMY_LIST.Remove(this);

				if(PlayerManger.ENEMY_LIST.Count == 0){

					GamePlay.I.SetWin();

				}

			}

		}


	}

	IEnumerator changetodie_bien;

	IEnumerator changetodie(){

		yield return new WaitForSeconds(4f);

		Die();	
	
	}


	public void GetItem(GameItemType item){
		
		SoundManager.playOneShotGetProp();

		switch(item){
			
		case GameItemType.BOOST_RED:
			
			INFO.GetMoreSpeed();
			
			break;
		case GameItemType.BUBBLE:
			
			INFO.GetMoreBoom();
			
			break;

		case GameItemType.MANA:

			INFO.GetMoreLength();

			break;

		case GameItemType.NEEDLE:
			
			INFO.NUM_KIM_GAME++;
			
			if(is_mine){
				GameUI.I.UpdateKim();
			}
			
			break;
		case GameItemType.CLOCK:
			
			if(is_mine){
				
				// The local player gains 15 on GamePlay.TIME, while any other picker takes 5 off
				// it.
				GamePlay.TIME += 15;
				
			}else{
				GamePlay.TIME -= 5;
			}
			GamePlay.I.updatetime_real();
			break;
		case GameItemType.GOLD_BAG:
			
			if(is_mine){
				
				PlayerInfo2.COIN.PlusAndSave(20);
				
			}
			
			break;
		case GameItemType.GOLD:
			
			if(is_mine){
				
				PlayerInfo2.COIN.PlusAndSave(5);
				
			}
			
			break;
			
		}
		
		
	}

	/// <summary>
	/// Tries the wanted vertical move, then left, then right; if all are blocked it falls back to
	/// MoveToTarget.
	/// </summary>
	public void TryToCalcDirectionUporDown(TDirection dir){
		
		Vec2 vec = POS + GamePlay.DIRECTION_INT[(int)dir];
		
		if(Map.Is_Inside(vec) && Map.Is_CrossAble(vec)){
			DIRECTION = dir;
		}
		else{
			
			if(!Try_CalcDirection_Left()){
				if(!Try_CalcDirection_Right()){
					
					MoveToTarget();
				}
			}
		}
	}
	
	/// <summary>
	/// Mirror of TryToCalcDirectionUporDown for horizontal moves: when the wanted side is blocked
	/// it tries up, then down, then falls back to MoveToTarget.
	/// </summary>
	public void TryToCalcDirectionLeftorRight(TDirection dir){
		
		Vec2 vec = POS + GamePlay.DIRECTION_INT[(int)dir];
		
		if(Map.Is_Inside(vec) && Map.Is_CrossAble(vec)){
			DIRECTION = dir;
		}
		else{
			if(!Try_CalcDirection_Top()){
				if(!Try_CalcDirection_Down()){
					
					MoveToTarget();
				}
			}
		}
	}

	protected bool Try_CalcDirection_Top(){
		Vec2 vec = POS + GamePlay.DIRECTION_INT[0];
		if(Map.Is_Inside(vec) && Map.Is_CrossAble(vec)){
			DIRECTION = TDirection.UP;
			return true;
		}
		return false;
	}

	protected bool Try_CalcDirection_Down(){
		Vec2 vec = POS + GamePlay.DIRECTION_INT[2];
		if(Map.Is_Inside(vec) && Map.Is_CrossAble(vec)){
			DIRECTION = TDirection.DOWN;
			return true;
		}
		return false;
	}

	protected bool Try_CalcDirection_Left(){
		Vec2 vec = POS + GamePlay.DIRECTION_INT[3];
		if(Map.Is_Inside(vec) && Map.Is_CrossAble(vec)){
			DIRECTION = TDirection.LEFT;
			return true;
		}
		return false;
	}
	protected bool Try_CalcDirection_Right(){
		Vec2 vec = POS + GamePlay.DIRECTION_INT[1];
		if(Map.Is_Inside(vec) && Map.Is_CrossAble(vec)){
			DIRECTION = TDirection.RIGHT;
			return true;
		}
		return false;
	}


	public virtual void MoveToTarget(){

		// Blocked steps only raise chua_tim; the base class does not re-plan.
		Vec2 vec = POS + GamePlay.DIRECTION_INT[(int)DIRECTION];
		
		if(Map.Is_Inside(vec) && Map.Is_CrossAble(vec)){
		
			MoveToMyDirection();

		}else if(!chua_tim){
			
			chua_tim = true;
		
		}
	}


	public virtual void MoveToMyDirection(){
	
	
		velocity = GamePlay.DIRECTION_FLOAT[(int)DIRECTION] * Time.deltaTime;
		
		velocity *= GamePlay.SPEED[0];
		
		transform.Translate(velocity);
		
		if(DIRECTION_last != DIRECTION){
			DIRECTION_last = DIRECTION;
			SetAnimationMove(DIRECTION);
		}
		
	}
	
	public virtual void MoveToNotMyDirection(){
		
		
		// Moves against DIRECTION at twice the base speed, without touching the animation.
		velocity = -GamePlay.DIRECTION_FLOAT[(int)DIRECTION] * Time.deltaTime;
		
		velocity *= GamePlay.SPEED[0];
		
		velocity *= 2f;
		transform.Translate(velocity);
	}

	public Vector3 velocity;

	public virtual void OnMoveToTarget(Vec2 cell_pos, Vec2 target = null){

		Debug.Log("ham ao");
	}


	public void UseKim(){

		// Needles work only while dying. Needles picked up this game are spent first; only the
		// local player can then fall back to a KIM item from the Inventory.
		if(STAGE != EntityStage.DYING){

			return;

		}
		
		SoundManager.playOnShotPutbubble();
		
		if(INFO.NUM_KIM_GAME > 0){
			
			INFO.NUM_KIM_GAME --;
			
			Debug.Log("NUM KIM LEFT: "+INFO.NUM_KIM_GAME);
			
			Revise();

			GameUI.I.UpdateKim();
			
		}else if(is_mine){
			
			Debug.Log("is_mine");
			
			if(Inventory.GetNumberItem((int)ItemStaticID.KIM) > 0){
				
				Inventory.UseItem((int)ItemStaticID.KIM);
				Revise();
				
				GameUI.I.UpdateKim();
				
			}else{
				
				Debug.Log("tao khong du kim kim");
				
			}
			
			
		}
		
		
		
	}

}
