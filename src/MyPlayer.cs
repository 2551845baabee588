/*
 * Controls the local player's hero on the grid. Move, called from TControl, sets the heading, asks
 * CheckCanMove whether the way is free and translates by INFO.SPEED. CheckCanMove tests nearby
 * cells through FindBlockingItem, then the map's edge range for that heading. FindBlockingItem
 * also runs the push delay, so a pushable block pressed for 0.2 seconds is pushed through
 * Map.Push. Trigger contacts handle water, enemies, pickups and rivals that are already dying.
 */
using UnityEngine;
using System.Collections;

public class MyPlayer : Entity
{
    #region Singleton
    /// <summary>
    /// Set in Awake, so every instantiated copy takes it over; PlayerManger.AddAHero puts it back
    /// on the player after spawning a rival from the same prefab.
    /// </summary>
    public static MyPlayer I;
    #endregion

    /// <summary>
    /// có nên move tiếp vào cell mới ko
    /// </summary>
    private bool just_move_to_new_cell = false;

    /// <summary>
    /// KHI BI BLOCK = BOOM
    /// NEU NGUOI CHOI TIEP TUC HUONG VỀ PHÍA BOOM TRONG 1 THỜI GIAN NAO DO
    /// -> KÉO NGUOI CHOI CUNG BINH THUONG
    /// </summary>
    private bool can_push_block = false;
    private MapItem block_i_want_to_push;

    private Vec2 next_cell;
    private Collider2D range_collider;
    private int r2;
    private int c2;

    // Use this for initialization
    void Awake()
    {
        I = this;
    }
    void Start()
    {
        // is_mine is set before Entity's Start runs. INFO is built after it from the saved hero
        // and boom selection, with no kim bonus.
        is_mine = true;
        base.Start();
        INFO = new PlayerInfo(Inventory.SELECTED_HERO_ID.Get(), Inventory.SELECTED_BOOM_ID.Get());
    }

    // Update is called once per frame
    void Update()
    {
        if (GamePlay.IS_PAUSE)
        {
            return;
        }

        CheckMovetoOtherCell_Myplay();

    }

    public void Move(TDirection dir)
    {
        if (GamePlay.IS_PAUSE)
        {
            return;
        }

        // Input is ignored outside the MOVING stage.
        if (STAGE != EntityStage.MOVING)
        {
            return;
        }
        DIRECTION = dir;
        next_cell = POS + GamePlay.DIRECTION_INT[(int)DIRECTION];
        if (CheckCanMove())
        {
            MoveToMyDirection();
        }

        // The move animation is set only when the heading differs from the previous call, not on
        // every frame the stick is held.
        if (DIRECTION_last != DIRECTION)
        {
            DIRECTION_last = DIRECTION;
            SetAnimationMove(DIRECTION);
        }
    }

    public void DoStop()
    {
        SetAnimationIdle(DIRECTION);
    }

    public override void MoveToMyDirection()
    {
        // Distance per frame is the direction vector times frame time times SPEED: with SPEED 90
        // and a 0.02 second frame, a unit vector moves 1.8 units.
        velocity = GamePlay.DIRECTION_FLOAT[(int)DIRECTION] * Time.deltaTime;
        velocity *= INFO.SPEED;
        transform.Translate(velocity);
    }

    public override void MoveToNotMyDirection()
    {
        velocity = -GamePlay.DIRECTION_FLOAT[(int)DIRECTION] * Time.deltaTime;
        velocity *= GamePlay.SPEED[0];
        velocity *= 2;
        transform.Translate(velocity);
    }

    public override void OnMoveToOtherCell(Vec2 cell_pos)
    {
        POS = new Vec2(cell_pos.R, cell_pos.C);
        // Keeps x and y, takes the new cell's z from Map.POS_CENTER, and raises
        // just_move_to_new_cell, which FindBlockingItem clears once a check finds no contact.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Map.POS_CENTER[POS.R][POS.C].z);
        just_move_to_new_cell = true;
    }

    public bool CheckCanMove()
    {

        switch (DIRECTION)
        {
            case TDirection.UP:
                MapItem blocking_item = FindBlockingItem(GamePlay.DIRECTION_INT_UP);
                if (blocking_item != null)
                {
                    return false;
                }
                break;
            case TDirection.RIGHT:
                blocking_item = FindBlockingItem(GamePlay.DIRECTION_INT_RIGHT);
                if (blocking_item != null)
                {
                    return false;
                }
                break;
            case TDirection.DOWN:
                blocking_item = FindBlockingItem(GamePlay.DIRECTION_INT_DOWN);
                if (blocking_item != null)
                {
                    return false;
                }
                break;
            case TDirection.LEFT:
                blocking_item = FindBlockingItem(GamePlay.DIRECTION_INT_LEFT);
                if (blocking_item != null)
                {
                    return false;
                }
                break;
        }
        range_collider = Map.I.RANGES[(int)DIRECTION];

        // The range collider's bounds are rebuilt at the hero's z, so the 3D Bounds.Intersects
        // test effectively compares only x and y.
        var range_bound = new Bounds(
            new Vector3(range_collider.bounds.center.x, range_collider.GetComponent<Collider2D>().bounds.center.y, GetComponent<Collider2D>().bounds.center.z), range_collider.bounds.size
            );
        if (GetComponent<Collider2D>().bounds.Intersects(range_bound))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Walks the offset list for the heading, starting from POS, and returns the first in-map cell
    /// object whose item type is NONE and whose bounds touch the hero. Cells holding a pickup are
    /// skipped here, because OnTriggerEnter2D collects them instead.
    /// </summary>
    private MapItem FindBlockingItem(Vec2[] directions)
    {
        for (int i = 0; i < directions.Length; i++)
        {
            vec = POS + directions[i];
            if (Map.Is_Inside(vec))
            {
                if (Map.MAP[vec.R][vec.C] != null)
                {
                    if (Map.MAP[vec.R][vec.C].iItem == GameItemType.NONE)
                    {

                        Bounds range_bound = new Bounds(
                           new Vector3(Map.MAP[vec.R][vec.C].GetComponent<Collider2D>().bounds.center.x, Map.MAP[vec.R][vec.C].GetComponent<Collider2D>().bounds.center.y, GetComponent<Collider2D>().bounds.center.z), Map.MAP[vec.R][vec.C].GetComponent<Collider2D>().bounds.size
                           );
                        if (GetComponent<Collider2D>().bounds.Intersects(range_bound))
                        {
                            if (Map.MAP[vec.R][vec.C].isPush)
                            {
                                // First contact with a new pushable block starts a fresh 0.2
                                // second wait and cancels any wait for an earlier block.
                                if (Map.MAP[vec.R][vec.C] != block_i_want_to_push)
                                {
                                    //bat dau thoi gian cho
                                    block_i_want_to_push = Map.MAP[vec.R][vec.C];
                                    can_push_block = false;
                                    if (setautopush_func != null)
                                    {
                                        StopCoroutine(setautopush_func);
                                    }
                                    setautopush_func = setautopush();
                                    StartCoroutine(setautopush_func);
                                }
                                else
                                {
                                    // Once the wait has set can_push_block, the next check that
                                    // still touches the same block pushes it and resets the state.
                                    // The block is returned as blocking for this frame either way.
                                    if (can_push_block)
                                    {
                                        block_i_want_to_push = null;
                                        can_push_block = false;
                                        Map.Push(POS, DIRECTION);
                                    }
                                }
                            }
                            return Map.MAP[vec.R][vec.C];
                        }
                    }
                }
            }
        }
        if (just_move_to_new_cell)
        {
            just_move_to_new_cell = false;
        }
        // Nothing is touched in this direction, so a later bump starts a new wait.
        block_i_want_to_push = null;
        return null;
    }
    private const float D_DUONG = 0.2f;
    private const float D_AM = -0.2f;
    Vec2 vec;
    private IEnumerator setautopush_func;
    private IEnumerator setautopush()
    {
        // After D_DUONG seconds the push is armed only if the block is still recorded. A check
        // that touches nothing clears it in FindBlockingItem, so letting go cancels the push.
        yield return new WaitForSeconds(D_DUONG);
        //HET THOI GIAN CHO
        if (block_i_want_to_push != null)
        {
            can_push_block = true;
        }
    }

    #region== COLLIDER EVENT ==
    void OnTriggerEnter2D(Collider2D other)
    {
        // Water calls Dying(false) and enemies call Die. A tile with a pickup type passes it to
        // GetItem and destroys the tile object, while tiles of type NONE are left alone.
        switch (other.tag)
        {
            case "water":
                Dying(false);
                break;
            case "enemy":
                Die();
                break;
            case "tile":
                //get item
                MapItem item_gotten = other.GetComponent<MapItem>();
                if (item_gotten.iItem != GameItemType.NONE)
                {
                    GetItem(item_gotten.iItem);
                    Destroy(other.gameObject);
                }
                break;
            // A rival hero tagged player2 is killed on contact only once it is already in its
            // DYING stage.
            case "player2":
                Entity enemy = other.GetComponent<Entity>();
                if (enemy.STAGE == EntityStage.DYING)
                {
                    enemy.Die();
                }
                break;
        }
    }
    #endregion
}
