using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every board. TW fills title, message and the callbacks right after it creates the
/// board; InitTWBoard, called from the board's Start, shows them.
/// </summary>
public class TWBoard : MonoBehaviour {
	public delegate void yes();

	public yes onyes;
	public yes onno;
	public string title;
	public string message;
	public Text TEXT_TITLE;
	public Text TEXT_MESSAGE;

	public void InitTWBoard () {
		// Boards without these labels leave them unassigned.
		if (TEXT_TITLE != null)
			TEXT_TITLE.text = title;
		if (TEXT_MESSAGE != null)
			TEXT_MESSAGE.text = message;
	}

	public virtual void ClickYES () {
		if (onyes != null)
			onyes ();
		DeleteMe ();
	}

	/// <summary>
	/// Close; on a yes/no board this is the no.
	/// </summary>
	public void ClickX () {
		if (onno != null)
			onno ();
		DeleteMe ();
	}

	public void DeleteMe () {
		Destroy (gameObject);
	}
}
