/*
 * Shows a win result with three star slots. Each slot is a pair of objects: the a object appears
 * once that star is earned, and the b object appears otherwise.
 */
using UnityEngine;

public class WinPanel : MonoBehaviour
{
	public GameObject star1a;
	public GameObject star1b;

	public GameObject star2a;
	public GameObject star2b;

	public GameObject star3a;
	public GameObject star3b;

	public GameObject parentCharacter;

	// Use this for initialization
	void Awake ()
	{
		star1a.SetActive (false);
		star2a.SetActive (false);
		star3a.SetActive (false);

		star1b.SetActive (true);
		star2b.SetActive (true);
		star3b.SetActive (true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Init( int numStar, string info1, string info2, string info3)
	{
		// Stars fill cumulatively, so numStar 2 switches the first two pairs; 0 or less leaves
		// every slot as Awake set it.
		if (numStar >= 1) 
		{
			star1a.SetActive (true);
			star1b.SetActive (false);
		}

		if (numStar >= 2) 
		{
			star2a.SetActive (true);
			star2b.SetActive (false);
		}

		if (numStar >= 3)
		{
			star3a.SetActive (true);
			star3b.SetActive (false);
		}

		showCharacter ();
	}

	public void showCharacter()
	{
	
	}
	public void onClickMenu()
	{
		// Map.STATIC_MAP_WORLD counts from zero here, so world 0 loads scene MapStage1.
		Application.LoadLevel ("MapStage" + (Map.STATIC_MAP_WORLD+1));
	}

	public  void onClickRestart()
	{
		Application.LoadLevel ("Gameplay");
	}
	public void onClickNext()
	{
    }
}
