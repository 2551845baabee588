/*
 * Holds one entity's type, position and path. CalcPathFromPathTemp turns the indexed PATH_TEMP
 * entries into an ordered list, filling each index below the count that has no entry with entry 0,
 * so keys {0, 1, 3} give p0, p1, p0.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapEntityInfo
{
    public EntityType TYPE;
    public Vec2 POS;

    public List<Vec2> PATH;
    public Dictionary<int, Vec2> PATH_TEMP;

    public int LEVEL;
    public int INDEX;

    public st_monster_ai ST_MONSTER_AI;

    public MapEntityInfo(EntityType TYPE_)
    {
        TYPE = TYPE_;
    }

    public void CalcPathFromPathTemp()
    {
        PATH = new List<Vec2>();
        for (int i = 0; i < PATH_TEMP.Count; i++)
        {
            if (!PATH_TEMP.ContainsKey(i))
            {
                PATH.Add(PATH_TEMP[0]);
            }
            else
            {
                PATH.Add(PATH_TEMP[i]);
            }
        }
    }

    public void Xuat()
    {
        string text = string.Empty;
        for (int i = 0; i < PATH.Count; i++)
        {
            text += PATH[i].Print() + "   ";
        }
    }
}
