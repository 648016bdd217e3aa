/*
 * Holds one level's 1-based number, its best radish count and its unlock flag. Levels 1 and 55
 * start unlocked, others locked with zero radish until GameData.loadData sets them.
 */
using UnityEngine;

public class LevelData 
{
    private int Level;
    private int radishNum;
    private bool isActive = false;
    public LevelData(int Index)
    {
        Level = Index;
        if (Level == 1)
        {
            setActive(true);
        }
        if (Level == 55)
        {
            setActive(true);
        }
    }
    public void setRadish(int num)
    {
        radishNum = num;
    }
    public int getRadish()
    {
        return radishNum;
    }
    public void setActive(bool c)
    {
        isActive = c;
    }
    public bool getActive()
    {
        return isActive;
    }
    public int getLevel()
    {
        return Level;
    }
}
