/*
 * Pops a panel open over its overlay with a scale tween from a tenth of full size, and shrinks it
 * away on hide.
 */
using UnityEngine;

public class MeController : MonoBehaviour 
{
		
	public GameObject panel;
	public GameObject overlay;

	public void show()
	{
		overlay.SetActive(true);
		panel.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		panel.SetActive(true);
		iTween.ScaleTo(panel, new Vector3(1, 1, 1), 0.5f);
	}

	public void hide()
	{
		overlay.SetActive(false);
		// The overlay goes at once, but the panel stays active at zero scale; iTween sends OnClose
		// to this object when the 0.4 s tween ends.
		iTween.ScaleTo(panel.gameObject, iTween.Hash(	"scale",			new Vector3(0f, 0f, 0f),
			"oncomplete",		"OnClose",
			"oncompletetarget",	gameObject,
			"time",				0.4f));
	}
}
