/*
 * End-of-level board that works out coin and experience rewards from GamePlay.TIME, saves them
 * along with the best star count for the level, and fills the result labels. Its buttons reload
 * the menu or game scene, open other boards, or advance the saved mission and stage before
 * replaying.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class TWWin : TWBoard {

	public Text TEXT_TIME;
	public Text TEXT_COIN;
	public Image IMAGE_REWARD;
	public Image[] IMAGE_STARS;

	// Use this for initialization
	void Start () {
		
	}

	public void Init(bool is_win = true)
	{
		int num_coin = (int) ( 150 * UnityEngine.Random.Range(0.9f, 1.1f) );
		int num_exp = (int) ( 21 * UnityEngine.Random.Range(0.9f, 1.1f) );

		// Three stars when TIME is 50 or more, two from 20 up to 50, one below 20.
		int stars = 3;
		if(GamePlay.TIME < 50)
		{
			stars = 2;
		}

		if(GamePlay.TIME < 20)
		{
			stars = 1;
		}

		// Rewards scale by (stars+1)/4, e.g. a 150-coin roll gives 150 at three stars, 112 at two
		// and 75 at one; a loss then halves both with integer division.
		num_coin = (int)(num_coin * 1f * (stars + 1) / 4f) ;
		num_exp = (int)(num_exp * 1f * (stars + 1) / 4f) ;

		if(is_win == false)
		{
			num_coin /= 2;
			num_exp /= 2;
		}

		PlayerInfo2.COIN.PlusAndSave(num_coin);
		PlayerInfo2.EXP.PlusAndSave(num_exp);

		TEXT_TIME.text = GamePlay.TIME.ToString() + "(s)";
		TEXT_COIN.text = num_coin.ToString();

		// Flat level index with nine missions per stage and missions counted from 1, e.g. stage 1,
		// mission 3 gives 11.
		int index = SelectLevelStage.STATIC_SELECTED_STAGE.Get()*9 + SelectLevelStage.STATIC_SELECTED_MISSION.Get() - 1;

		// Only a win that beats the stored count is saved, so a level's stars never go down.
		if(is_win && PlayerInfo2.STARS.Get( index ) < stars)
		{
			PlayerInfo2.STARS.SetAndSave( index, stars);
		}
		

		// Star images past the earned count lose their sprite, e.g. one star clears indices 1 and
		// 2.
		for(int i = stars; i < 3 ; ++ i)
		{
			IMAGE_STARS[i].sprite = null;
		}
	}
	void Update () {

	}
	public void OnClickMENU()
	{
		Application.LoadLevel("MainMenu");
	}
	public void OnClickReplay()
	{
		Application.LoadLevel("GamePlay");
	}
	public void OnClickRank()
	{
		TW.I.AddLeaderBoard(2);
	}

	public void OnClickFreeCoin()
	{
		TW.AddTWByName_s("TWFreeGem");
	}

	public void OnClickShop()
	{
		TW.AddTWByName_s("Shop");
	}

	public void OnClickNext()
	{
		// Mission 9 wraps to mission 1 of the next stage, matching the nine-per-stage index used
		// in Init.
		if(SelectLevelStage.STATIC_SELECTED_MISSION.Get() == 9)
		{
			SelectLevelStage.STATIC_SELECTED_MISSION.SetAndSave(1);
			SelectLevelStage.STATIC_SELECTED_STAGE.PlusAndSave(1);
		}else
		{
			SelectLevelStage.STATIC_SELECTED_MISSION.PlusAndSave(1);
		}


		Application.LoadLevel("GamePlay");
	}
}
