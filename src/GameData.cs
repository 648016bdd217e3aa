/*
 * Keeps global game state in static fields: the level table, world unlocks, the level timer, flags
 * for open screens, and item counts. LoadLevelData must run before any method reads Level_DB. It
 * builds 60 LevelData and then loadData overwrites them from PlayerPrefs. SaveData writes the same
 * keys back, numbering levels from zero.
 */
using UnityEngine;

public static class GameData
{
    public static int SCENE_EXCELLENT = 58;
    public static int SCENE_GAMEOVER = 59;
    public static int SCENE_SCENESELECT = 2;
    public static int SCENE_LEVELSELECT = 3;
    public static int SCENE_LEVELSTART = 4;
    public static int SCENE_GAMECARTOON = 2;
    public static int SCENE_TITLE = 1;
    /// <summary>
    /// Indexed by level minus one; null until LoadLevelData runs.
    /// </summary>
    public static LevelData[] Level_DB;
    public static float LEVEL_TIME = 70;

    public static int PLAYER_ITEM_NUM = 8;

    public static int LEVEL_NUM = 60;//共60关

    /// <summary>
    /// Last radish score accepted by setCurLevelRadish, from 0 to 3.
    /// </summary>
    static int CurLevelRadish = 2;
    static int CurSelectScene = 1;
    static float curTime = 0;//当前时间
    static bool isRunTimeing = true;//是否计时
    static int CurGameLevel = 0;
    static bool isPause = false;
    static bool isNeedShowTouchToStart = true;//是否需要显示touch To Start

    static bool isShopOpen = false;
    static bool isProfileOpen = false;
    static bool isStaffOpen = false;
    static bool isHintOpen = false;//是否打开提示
    /// <summary>
    /// One unlock flag per world, indices 0 to 2; only world 0 starts unlocked.
    /// </summary>
    static bool[] SceneAble = new bool[3] { true, false, false };
    static bool Sound = true;

    public static PlayerItem player_Item = new PlayerItem();
    public static int LoadingLevel = -1;
    public static bool getSceneAble(int index)
    {
        return SceneAble[index];
    }
    public static void setSceneAble(bool a, int index)
    {
        SceneAble[index] = a;
    }
    public static void setGameLevel(int level)
    {
        CurGameLevel = level;
    }
    public static int getGameLevel()
    {
        return CurGameLevel;
    }
    /// <summary>
    /// Sums the best radish count of every level.
    /// </summary>
    public static int getAllRadish()
    {
        int total = 0;
        for (int i = 0; i < LEVEL_NUM; i++)
        {
            total += Level_DB[i].getRadish();
        }
        return total;
    }
    /// <summary>
    /// level is 1-based, and only 0 to 3 is accepted. The best score only rises: with 2 stored, 3
    /// is saved while 1 is not, though CurLevelRadish becomes 1 either way.
    /// </summary>
    public static void setCurLevelRadish(int level, int num)
    {
        if (num < 4 && num >= 0)
        {
            CurLevelRadish = num;
            if (Level_DB[level - 1].getRadish() < CurLevelRadish)
            {
                Debug.Log("Level = " + (CurGameLevel - 1) + "curLevelRadish = " + CurLevelRadish + "  DB = " + Level_DB[level - 1].getRadish());
                Level_DB[level - 1].setRadish(CurLevelRadish);
            }
        }
        else
        {
            Debug.LogError("Radish Num Error ! " + num);
        }
    }
    public static void setSound(bool s)
    {
        SoundManager.SOUND_ABLE = s;
    }
    public static bool getSound()
    {
        return SoundManager.SOUND_ABLE;
    }
    public static int getCurLevelRadish()
    {
        return CurLevelRadish;
    }
    /// <summary>
    /// From level 59 it resets the timer and returns 60; at 60 it returns 999 and leaves the level
    /// unchanged.
    /// </summary>
    public static int getNextGameLevel()
    {
        if (CurGameLevel < LEVEL_NUM)
        {
            ResetCurLevelData();
            setGameLevel(CurGameLevel + 1);
        }
        else
        {
            return 999;
        }
        return getGameLevel();
    }
    public static void LoadLevelData()
    {
        Level_DB = new LevelData[LEVEL_NUM];
        for (int i = 0; i < LEVEL_NUM; i++)
        {
            LevelData lvd = new LevelData(i + 1);
            Level_DB[i] = lvd;
        }

        loadData();

    }
    /// <summary>
    /// Index is 1-based; values above LEVEL_NUM give null.
    /// </summary>
    public static LevelData getLevelData(int Index)
    {
        if (Index <= LEVEL_NUM)
        {
            return Level_DB[Index - 1];
        }
        return null;
    }
    public static void setCurSelectScene(int index)
    {
        CurSelectScene = index;
    }
    public static int getCurSelectScene()
    {
        // 18 levels per world: level 18 gives 1 + 17/18 = 1, level 19 gives 2, level 37 gives 3.
        return 1 + (CurGameLevel - 1) / 18;
    }
    public static void ResetCurLevelData()
    {
        curTime = 0;
        isRunTimeing = true;
    }
    public static float getCurTime()
    {
        return curTime;
    }
    public static void setCurTime(float t)
    {
        curTime = t;
    }
    public static bool getIsRunTiming()
    {
        return isRunTimeing;
    }
    public static void setIsRunTiming(bool t)
    {
        isRunTimeing = t;
    }
    /// <summary>
    /// Also sets Time.timeScale, stopping deltaTime-driven code such as the blade power timer and
    /// Dao_Rotate.
    /// </summary>
    public static void setIsPause(bool t)
    {
        isPause = t;
        if (isPause)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public static bool getIsPause()
    {
        return isPause;
    }
    public static void LoadLevel(string name)
    {
        // Clears MouseTouch.mouseDown before switching scenes.
        MouseTouch.mouseDown = Vector3.zero;
        Application.LoadLevel(name);
    }
    public static int getCurLevelExcellentRadish()
    {
        float time = getCurTime();
        // Fractions of 70 seconds: under 17.5 gives 3, under 35 gives 2, under 52.5 gives 1. For
        // example, 30 seconds is 0.43, which gives 2.
        float timeShare = time / LEVEL_TIME;
        if (timeShare < 0.25)
        {
            //最优的
            return 3;
        }
        else if (timeShare < 0.50)
        {
            //次优的
            return 2;
        }
        else if (timeShare < 0.75)
        {
            //次次优的
            return 1;
        }
        else
        {
            return 0;
        }
    }
    public static void SaveData()
    {
        for (int i = 0; i < LEVEL_NUM; i++)
        {
            LevelData l = Level_DB[i];
            if (l.getActive())
            {
                // Unlock flags are stored as 1 or 0 and read back by loadData as exactly 1 or not.
                PlayerPrefs.SetInt("Level_" + i + "_active", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Level_" + i + "_active", 0);
            }
            PlayerPrefs.SetInt("Level_" + i + "_radish", l.getRadish());
        }
        for (int i = 0; i < 3; i++)
        {
            if (getSceneAble(i))
            {
                PlayerPrefs.SetInt("Scene_" + i + "_active", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Scene_" + i + "_active", 0);
            }
        }
        for (int i = 0; i < PLAYER_ITEM_NUM; i++)
        {
            // Item counts are keyed by the numeric value of ITEM_NAME.
            int num = player_Item.getPlayerItemNum((ITEM_NAME)i);
            PlayerPrefs.SetInt("Item_" + i + "_Num", num);
        }
        // Flush writes the keys out now instead of leaving that to PlayerPrefs.
        PlayerPrefs.Flush();
    }
    public static void loadData()
    {
        for (int i = 0; i < LEVEL_NUM; i++)
        {
            // GetInt returns 0 for a missing key, so with no save data every level is locked and
            // has no radish, except the two forced below.
            int active = PlayerPrefs.GetInt("Level_" + i + "_active");
            if (active == 1)
            {
                Level_DB[i].setActive(true);
            }
            else
            {
                Level_DB[i].setActive(false);
            }
            // Levels 1 and 55 stay unlocked whatever was saved.
            Level_DB[0].setActive(true);
            Level_DB[54].setActive(true);
            int Star = PlayerPrefs.GetInt("Level_" + i + "_radish");
            Level_DB[i].setRadish(Star);
        }
        for (int i = 0; i < 3; i++)
        {
            int active = PlayerPrefs.GetInt("Scene_" + i + "_active");
            if (active == 1)
            {
                setSceneAble(true, i);
            }
            else
            {
                setSceneAble(false, i);
            }
        }
        // The first world stays unlocked whatever was saved, as levels 1 and 55 do.
        setSceneAble(true, 0);
        for (int i = 0; i < PLAYER_ITEM_NUM; i++)
        {
            int num = PlayerPrefs.GetInt("Item_" + i + "_Num");
            // A missing key loads as 0 items.
            player_Item.setPlayerItemNum((ITEM_NAME)i, num);
        }
    }

    public static bool getIsNeedShowTouchToStart()
    {
        return isNeedShowTouchToStart;
    }
    public static void setIsNeedShowTouchToStart(bool b)
    {
        isNeedShowTouchToStart = b;
    }

    public static bool getIsShopOpen()
    {
        return isShopOpen;
    }
    public static void setIsShopOpen(bool open)
    {
        isShopOpen = open;
    }

    public static bool getIsProfileOpen()
    {
        return isProfileOpen;
    }
    public static void setIsProfileOpen(bool open)
    {
        isProfileOpen = open;
    }

    public static bool getIsStaffOpen()
    {
        return isStaffOpen;
    }
    public static void setIsStaffOpen(bool open)
    {
        isStaffOpen = open;
    }
    public static bool getIsHintOpen()
    {
        return isHintOpen;
    }
    public static void setIsHintOpen(bool open)
    {
        isHintOpen = open;
    }

    /// <summary>
    /// The numeric values double as PlayerPrefs key numbers, so renumbering them would pair saved
    /// counts with other items.
    /// </summary>
    public enum ITEM_NAME
    {
        ITEM_BOMB = 0,
        ITEM_CUTGEAR = 1,
        ITEM_FREEZEBOX = 2,
        ITEM_FREEZENAIL = 3,
        ITEM_DAO = 4,
        ITEM_SLEEPMOON = 5,
        ITEM_LIGHTING = 6,
        ITEM_MASK = 7
    }
}
