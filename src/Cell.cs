using UnityEngine;

/// <summary>
/// Holds its grid position as row then column, set by Map.CreateCells.
/// </summary>
public class Cell : MonoBehaviour
{
    public Vec2 POS;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
