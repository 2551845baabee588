/*
 * Component on each grid tile, carrying flags that the grid code reads for passing, destroying,
 * pushing and bombs. Exposion removes the object at once, while onExplosionDone removes it at
 * frame end. Boom detonates this tile's BoomSet after 0.08 seconds, once only, and records the
 * triggering BoomSet as its parent so the new flame passes back over that bomb without triggering
 * it again.
 */
using System.Collections;
using UnityEngine;

public class MapItem : MonoBehaviour
{
    public bool isCross;
    public bool isDestroy;
    public bool isPush;
    public bool isHidden;
    public bool isBomb;

    public bool IS_NOT_NULL = false;
    public bool isGate = false;
    public bool isSpecial = false;
    public bool isWater = false;

    public GameItemType iItem = GameItemType.NONE;
    public bool is_irnorge_destroy_for_item = true;
    public bool is_can_destroy_byboom = true;

    public Vec2 POS;

    private bool is_boomed = false;

    protected Animator anim;
    void Start()
    {
        is_irnorge_destroy_for_item = true;
        if (isDestroy)
        {
            anim = GetComponent<Animator>();
        }
    }

    public void SetNil()
    {
        isCross = true;
        isDestroy = false;
        isPush = false;
    }

    public void Exposion()
    {
        DestroyImmediate(gameObject);
    }

    public void onExplosionDone()
    {
        Destroy(gameObject);
    }

    public void Boom(BoomSet bomset_parrent)
    {
        StartCoroutine(autoboomotherboom(bomset_parrent));
        
    }

    IEnumerator autoboomotherboom(BoomSet bomset_parrent)
    {
        yield return new WaitForSeconds(0.08f);
        if (!is_boomed)
        {
            is_boomed = true;
            BoomSet m_boomset = GetComponent<BoomSet>();
            m_boomset.MY_PARENT = bomset_parrent;
            BoomManager.I.RealBoom(m_boomset, m_boomset.MY_LENGTH, m_boomset.MY_POS);
        }
    }
}
