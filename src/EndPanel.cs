/*
 * Shows the win or lose panel from static methods. The first call of each loads its prefab from
 * Resources and caches it in a static field. The panel is then instantiated under the object named
 * UI at the local origin, with scale 0.8 and zero rotation, and the amounts are passed as strings
 * to its Init. Update sets isShowWinPanel once, when GamePlay.TIME equals 88.
 */
using UnityEngine;

public class EndPanel : MonoBehaviour {
	public static EndPanel I;
	public static Object winPanelPrefab;
	public static Object losePanelPrefab;
	private static GameObject winPanel;
	private static GameObject losePanel;
	private bool isShowWinPanel = false;

		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
				if (isShowWinPanel == false) {
						if (GamePlay.TIME == 88) {
								isShowWinPanel = true;
			} 
		}
	}

	public static void showWinPanel(int gold, int diamond, int star)
	{
		if(winPanelPrefab==null)
		{
			winPanelPrefab = Resources.Load("GamePlay/winPanel") as GameObject;
		}
		winPanel = Instantiate(winPanelPrefab) as GameObject;
		// If no active object is named UI, Find returns null and the next line throws.
		GameObject Ui = GameObject.Find ("UI");
		winPanel.transform.parent = Ui.transform;
		winPanel.transform.localPosition = Vector3.zero;
		winPanel.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		winPanel.transform.eulerAngles = Vector3.zero;
		WinPanel winPanelInfo = winPanel.GetComponent<WinPanel>();
		// The win panel gets a leading 2 and the star count; LosePanel.Init gets only gold and
		// diamond.
		winPanelInfo.Init(2, gold.ToString(), diamond.ToString(), star.ToString());
		
	}
	
	public static void showLosePanel(int gold, int diamond, int star)
	{
		if(losePanelPrefab==null)
		{
			losePanelPrefab = Resources.Load("GamePlay/losePanel") as GameObject;
		}
		losePanel = Instantiate(losePanelPrefab) as GameObject;
		GameObject Ui = GameObject.Find ("UI");
		losePanel.transform.parent = Ui.transform;
		losePanel.transform.localPosition = Vector3.zero;
		losePanel.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		losePanel.transform.eulerAngles = Vector3.zero;
		LosePanel losePanelInfo = losePanel.GetComponent<LosePanel>();
		losePanelInfo.Init(gold.ToString(), diamond.ToString());
		
	}
}
