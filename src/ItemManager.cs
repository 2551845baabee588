/*
 * Spawns pickup items onto the grid. AddItem(pos) has a one-in-four chance to place a random id
 * from usingitems. The placing overload loads and caches the prefab from Resources, puts it at the
 * cell's centre only if Map.MAP is empty there, and records it in Map.MAP.
 */
using System;
using System.Collections;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public static ItemManager I;
    public UnityEngine.Object[] IMTEM_PREFAP = new UnityEngine.Object[20];
    public static int[] usingitems = new int[] { 1, 2 ,3, 6, 8, 10, 12 };
    void Awake()
    {
        I = this;
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public UnityEngine.Object GetItemPrefap(int index)
    {
        // Ids must be below 20, the cache size; a missing resource is logged and null is returned.
        if (IMTEM_PREFAP[index] == null)
        {
            IMTEM_PREFAP[index] = Resources.Load("GamePlay/Items/" + index);
        }
        if (IMTEM_PREFAP[index] == null)
        {
            Debug.Log("KHONG TIM THAY PREFAP ITEM: GamePlay/Items/" + index);
        }
        return IMTEM_PREFAP[index];
    }

    public void AddItem(Vec2 pos)
    {
        if (UnityEngine.Random.Range(0, 4) == 0)
        {
			int rand_pick=UnityEngine.Random.Range(0, usingitems.Length);
        	AddItem(pos, usingitems [rand_pick]);
        }
    }

    IEnumerator autoadditem(Vec2 pos, int index)
    {
        yield return new WaitForSeconds(2);
        AddItem(pos, index);
    }
    void AddItem(Vec2 pos, int index)
    {
        if (Map.MAP[pos.R][pos.C] == null)
        {
            GameObject aNew = Instantiate(GetItemPrefap(index)) as GameObject;
            aNew.transform.parent = transform;
            aNew.transform.localPosition = Map.POS_CENTER[pos.R][pos.C];
            aNew.transform.localScale = Vector3.one;
            Map.MAP[pos.R][pos.C] = aNew.GetComponent<MapItem>();
            // New items cannot be destroyed by a flame for 0.4 seconds, so the blast that
            // uncovered one cannot also remove it.
            Map.MAP[pos.R][pos.C].is_can_destroy_byboom = false;
            StartCoroutine(setcanboom(Map.MAP[pos.R][pos.C]));
        }
    }

    IEnumerator setcanboom(MapItem item)
    {
        yield return new WaitForSeconds(0.4f);
        if (item != null)
        {
            item.is_can_destroy_byboom = true;
        }
    }
}
