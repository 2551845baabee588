using UnityEngine;


public class BulletManager : MonoBehaviour
{
    public static BulletManager I;

    public Object[] smoke_object;

    // Use this for initialization
    void Awake()
    {
        I = this;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Rotates v_input in the xy plane by euler.z degrees, using 57.2958 degrees per radian. The
    /// result's z is always 0. Example: (1,0) at 90 gives about (0,1).
    /// </summary>
    public static Vector3 Xoay2D(Vector3 v_input, Vector3 euler)
    {
        float angle = euler.z / 57.2958f;
        return new Vector3(v_input.x * Mathf.Cos(angle) - v_input.y * Mathf.Sin(angle), v_input.x * Mathf.Sin(angle) + v_input.y * Mathf.Cos(angle));
    }

    public Transform[] shotpoes;

}
