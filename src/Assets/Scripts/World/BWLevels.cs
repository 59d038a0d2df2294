/*
 * Keeps a world's levels in list order and totals their progress; each level holds its star time
 * limits, its best time and whether it counts as completed. AddFromList reads a list file and
 * makes a level for each line, reading its time limits at once by loading and then unloading its
 * data. Stars come from comparing a time with the three limits, and setNewTime keeps a better time
 * and marks completion once a run earns at least one star. levelToGame loads the data again to
 * build the game model.
 */
using UnityEngine;

public class BWLevels : CGCustomLevels
{
    public BWCustomWorld world;

    public BWLevels(BWCustomWorld AWorld)
    {
        world = AWorld;
    }

    // список уровней: по имени файла в строке
    public void AddFromList(string APath, string AListName)
    {
        // The listener runs once per line; the name is trimmed and prefixed with APath, and the
        // load-unload pair leaves the star limits read while releasing the level data.
        CGAssetsUtils.loadList(APath + AListName, new OnItemReadListener(delegate(string AName)
        {
            BWLevel level = new BWLevel(APath + AName.Trim(), this);
            level.loadResource();
            level.unloadResource();
            Add(level);
        }));
    }

    public BWLevel Get(int AIndex)
    {
        return (BWLevel)this[AIndex];
    }

    public void validate()
    {
        // A world with no levels is an error, raised as a UnityException.
        if (Count == 0)
        {
            throw new UnityException("Не загружены уровни мира");
        }
    }

    public bool isAllCompleted()
    {
        for (int i = 0; i < Count; i++)
        {
            if (!Get(i).isCompleted())
            {
                return false;
            }
        }
        // Reached only when no level is incomplete; an empty list still answers false.
        return Count > 0;
    }

    public int getSummaryStars()
    {
        int result = 0;
        for (int i = 0; i < Count; i++)
        {
            result += Get(i).StarsCount();
        }
        return result;
    }

    public int getCompletedLevelsCount()
    {
        int result = 0;
        for (int i = 0; i < Count; i++)
        {
            if (Get(i).isCompleted())
            {
                result++;
            }
        }
        return result;
    }

    public string getSummaryStarsText()
    {
        // Three stars is the most a level can give: 4 levels with 7 stars earned read "7/12".
        return getSummaryStars() + "/" + (Count * 3);
    }

    public string getCompletedLevelsCountText()
    {
        return getCompletedLevelsCount() + "/" + Count;
    }
}

public class BWLevel : CGCustomLevel
{
    public BWLevels Levels;

    // время (в секундах) для одной, двух и трех звезд
    public float time1Star;
    public float time2Star;
    public float time3Star;

    // лучшее время
    public float time;
    /// <summary>
    /// Set by setNewTime, UnlockFromUpdateOld or loadScore; setNewTime never turns it back off.
    /// </summary>
    private bool completed;

    public BWLevel(string APath, BWLevels ALevels) : base(APath)
    {
        Levels = ALevels;
    }

    public override void loadResource()
    {
        base.loadResource();
        time1Star = levelData.readFloat("time1Star");
        time2Star = levelData.readFloat("time2Star");
        time3Star = levelData.readFloat("time3Star");
    }

    public int Number()
    {
        // The level's zero-based position in its BWLevels.
        return Levels.IndexOf(this);
    }

    public bool isCompleted()
    {
        return completed;
    }

    public int StarsCount()
    {
        // No stars without completion or a best time above zero, whatever the limits would grant.
        if (!completed || time <= 0)
        {
            return 0;
        }
        return StarsCount(time);
    }

    public int StarsCount(float ATime)
    {
        int result = 0;
        // Each limit met adds a star: with limits 60, 45 and 30, a time of 40 gives 2 and a time
        // of 30 gives 3.
        if (ATime <= time1Star) result++;
        if (ATime <= time2Star) result++;
        if (ATime <= time3Star) result++;
        return result;
    }

    public bool isRecord(float ATime)
    {
        // Any time counts before completion or with no stored time; after that, only a strictly
        // smaller one does.
        return !completed || time <= 0 || ATime < time;
    }

    public void setNewTime(float ATime)
    {
        if (isRecord(ATime))
        {
            time = ATime;
        }
        // Completion needs at least one star for this run, while the time above may be stored even
        // when this run earns none.
        completed = completed || StarsCount(ATime) > 0;
    }

    // уровни старой версии игры, которые не пройдены, открываются
    public void UnlockFromUpdateOld()
    {
        // Sets completion without touching the stored time.
        completed = true;
    }

    public void levelToGame(BWGameBoxScene AGame)
    {
        // levelData is held only between loadResource and unloadResource, so the model reads it in
        // between and is added to the scene after the release.
        loadResource();
        AGame.model.LoadFromNode(levelData, AGame.boundsBox);
        unloadResource();
        AGame.model.addToScene(AGame);
    }

    public override void saveScore(JSONNode levelNode)
    {
        // Only completion and best time are saved; the star limits come from the level file.
        levelNode.writeBoolean("completed", completed);
        levelNode.writeFloat("time", time);
    }

    public override void loadScore(JSONNode levelNode)
    {
        completed = levelNode.readBoolean("completed");
        time = levelNode.readFloat("time");
    }
}
