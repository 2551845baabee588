/*
 * Holds inspector references to pack objects and two pack sprites; its Unity callbacks do nothing.
 */
using UnityEngine;

public class DailyAction : MonoBehaviour
{
    public GameObject[] packList;

    public Sprite spr_packBlue;
    public Sprite spr_packOrange;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnEnable()
    {
    }
}
