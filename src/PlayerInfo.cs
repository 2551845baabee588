/*
 * Holds one entity's match stats, seeded by either constructor from an st_hero row: bomb capacity,
 * blast length, speed and kim counts. The GetMore methods raise a stat by one step while it is
 * below the hero's maximum, and IsCanSetBoom compares bombs in play to capacity.
 */
using UnityEngine;

public class PlayerInfo
{
    public int NUM_BOOM_MAX = 1;
    public int NUM_BOOM_CURRENT = 0;
    public int NUM_DONGHO = 0;
    public int NUM_KIM = 0;
    public int BOOM_LENGTH = 1;
    public float SPEED = 90;
    public int NUM_KIM_GAME = 0;

    public int BOOM_INDEX = 0;//hinh dang boom

    public st_hero ST_HERO;

    #region == Initialize ==

    /// <summary>
    /// GetSpeed gives 0.55 at level 1 and adds 0.2 per level, so level 3 yields 0.95; it does not
    /// touch SPEED.
    /// </summary>
    public static float speed_base = 55 / 100f;
    public static float speed_d = 20 / 100f;
    /// <summary>
    /// MyPlayer passes only hero and boom, which leaves the kim bonus at 0; AddAHero passes 2.
    /// </summary>
    public PlayerInfo(int hero_id = 0, int boom_index = 0, int kim_bonus = 0)
    {
        ST_HERO = st_heroTable.getst_heroByID(hero_id);
        NUM_KIM_GAME = kim_bonus;
        NUM_BOOM_CURRENT = 0;
        NUM_DONGHO = 0;
        BOOM_INDEX = boom_index;

        //REFRESH
        NUM_BOOM_MAX = ST_HERO.num_boom_init;
        BOOM_LENGTH = ST_HERO.boom_length_init;
        SPEED = ST_HERO.speed_init;
        NUM_KIM = ST_HERO.num_kim;
    }

    /// <summary>
    /// Unlike the id constructor, this one always sets NUM_KIM_GAME to 2.
    /// </summary>
    public PlayerInfo(st_hero ST_HERO_,int boom_index= 0)
    {
        ST_HERO = ST_HERO_;
        NUM_KIM_GAME = 2;
        NUM_BOOM_CURRENT = 0;
        NUM_DONGHO = 0;
        BOOM_INDEX = boom_index;
        Debug.Log("boom = " + boom_index);

        //REFRESH
        NUM_BOOM_MAX = ST_HERO.num_boom_init;
        BOOM_LENGTH = ST_HERO.boom_length_init;
        SPEED = ST_HERO_.speed_init;
        NUM_KIM = ST_HERO_.num_kim;
    }
    #endregion

    #region == CALC ==
    public void GetMoreBoom()
    {
        if (NUM_BOOM_MAX < ST_HERO.num_boom_max)
        {
            NUM_BOOM_MAX++;
        }
    }

    public void GetMoreLength()
    {
        if (BOOM_LENGTH < ST_HERO.boom_length_max)
        {
            BOOM_LENGTH++;
        }
    }
    public void GetMoreSpeed()
    {
        if (SPEED < ST_HERO.speed_max)
        {
            SPEED += 15;
        }
    }
    #endregion

    public bool IsCanSetBoom()
    {
        // With a capacity of 1, the result is true at 0 bombs in play and false at 1.
        return NUM_BOOM_CURRENT < (NUM_BOOM_MAX);
    }


    public float GetSpeed(int level)
    {
        return speed_base + (level - 1) * speed_d;
    }
}
