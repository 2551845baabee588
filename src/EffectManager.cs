/*
 * Spawns effect prefabs loaded from Resources under "Effect/" as children of this manager and,
 * when asked, destroys each one after a delay with a coroutine running on this component.
 */
using UnityEngine;
using System.Collections;

public class EffectManager : MonoBehaviour {

    public static EffectManager I;

    void Awake()
    {
        I = this;
    }
    void Start()
    {
    }
    void Update()
    {
    }


    public void AddEffect(string name, Vector3 pos, float timeout = -1, bool is_local = true)
    {

        if (name == "null")
            return;

        GameObject g = Instantiate(Resources.Load("Effect/" + name)) as GameObject;
        g.transform.parent = transform;
        g.transform.localScale = Vector3.one;


        if(is_local)
            g.transform.localPosition = pos;
        else
            g.transform.position = pos;



        // Only a positive timeout schedules removal; the default -1 leaves the effect alive until
        // something else destroys it.
        if (timeout > 0)
        {
            StartCoroutine(autodelete(g, timeout));
        }

    }

    IEnumerator autodelete(GameObject g, float timeout)
    {
        yield return new WaitForSeconds(timeout);
        Destroy(g.gameObject);
    }

}
