/*
 * Button handlers for the lose panel, each loading a scene by name; the menu button loads the
 * world map scene numbered as the current world plus one.
 */
using UnityEngine;

public class LosePanel : MonoBehaviour
{
    public LosePanel()
	{}

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Init(string info1, string info2)
    {
    }

    public void onClickMenu()
    {

        Application.LoadLevel("MapStage" + (Map.STATIC_MAP_WORLD + 1));
    }
    public void onClickRestart()
    {
        Application.LoadLevel("Gameplay");
    }
    public void onClickShop()
    {
        Application.LoadLevel("Shop");
    }
}
