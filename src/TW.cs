using UnityEngine;

/// <summary>
/// Board root of a scene. Boards are prefabs named like their class and are opened under it.
/// </summary>
public class TW : MonoBehaviour {
	public static TW I;

	void Awake () {
		I = this;
	}

	public static GameObject AddTWByName_s (string name) {
		GameObject g = (GameObject)Instantiate (Resources.Load<GameObject> (name));
		g.transform.SetParent (I.transform, false);
		return g;
	}

	private static T AddBoard<T> (string title, string message, TWBoard.yes onyes, TWBoard.yes onno) where T : TWBoard {
		T board = AddTWByName_s (typeof(T).Name).GetComponent<T> ();
		board.title = title;
		board.message = message;
		board.onyes = onyes;
		board.onno = onno;
		return board;
	}

	public void AddWarning (string title, string message, TWBoard.yes onyes = null) {
		AddBoard<TWWarning> (title, message, onyes, null);
	}

	public TWWarningYN AddWarningYN (string title, string message, TWBoard.yes onyes, TWBoard.yes onno) {
		return AddBoard<TWWarningYN> (title, message, onyes, onno);
	}

	public void AddWarningInput (string title, string message, TWBoard.yes onyes, TWBoard.yes onno) {
		AddBoard<TWWarningInput> (title, message, onyes, onno);
	}

	/// <summary>
	/// Every caller passes null and 0 or 10; TWLoading needs neither.
	/// </summary>
	public static void AddLoading (object x, int n) {
		AddTWByName_s ("TWLoading");
	}

	public void AddFreeGem () {
		AddTWByName_s ("TWFreeGem");
	}

	public void AddTWNoMoney () {
		AddTWByName_s ("TWNoMoney");
	}

	public void AddLeaderBoard (int n) {
		Social.ShowLeaderboardUI ();
	}
}
