/*
 * CGCustomLevel pairs a level file path with its parsed JSON and keeps a load counter, so nested
 * load and unload calls hold the data until the last unload. CGCustomLevels is a list of such
 * levels that loads or unloads all of them in order. It also saves and restores per-level score
 * nodes keyed by each file's name without extension. saveScore and loadScore are empty virtual
 * hooks that subclasses fill.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CGCustomLevel
{
	//Путь к файлу с игровым уровнем.
	public string path;
	//Json данные, которые должны быть загружены.
	public JSONNode levelData;
	/// <summary>
	/// Counts loadResource calls not yet matched by unloadResource.
	/// </summary>
	private int loadCount = 0;
	
	//Конструктор
	public CGCustomLevel(string path)
	{
		this.path = path;
	}

	public virtual void loadResource()
	{
		// Every call re-reads and re-parses the file, replacing levelData even when it is already
		// loaded.
		string json = CGAssetsUtils.GetFileText(path);

		levelData = JSONNode.Parse(json);
		loadCount++;
	}

	public virtual void unloadResource(bool pForce)
	{
		loadCount--;
		
		// Example: two loads give a count of 2, the first unload leaves 1 and keeps the data, and
		// the second reaches 0 and clears it; pForce clears at once and resets the count.
		if (pForce || loadCount == 0)
		{
			loadCount = 0;
			levelData = null;
		}
	}

	public void unloadResource()
	{
		unloadResource(false);
	}

	public bool loaded()
	{
		return loadCount > 0;
	}


	public string getFileName()
	{
		return Path.GetFileNameWithoutExtension(path);
	}


	public void assign(CGCustomLevel src)
	{
		if (src.levelData != null)
		{
			// Clone serializes and re-parses the data, so the copy does not share nodes with src;
			// path and loadCount are not copied.
			levelData = CGJSONHelper.Clone(src.levelData);
		}
		else
		{
			levelData = null;
		}
	}

    public virtual void saveScore(JSONNode levelNode)
    {}

    public virtual void loadScore(JSONNode levelNode)
    {}
}

public class CGCustomLevels
    : List<CGCustomLevel>
{
    public CGCustomLevels()
    {
    }

    public void saveScores(JSONNode levelsNode)
    {
        for (int i = 0; i < Count; i++)
        {
            JSONNode levelNode = new JSONClass();
            this[i].saveScore(levelNode);
            // Only levels whose saveScore wrote at least one value get an entry.
            if (levelNode.Count > 0)
            {
                levelsNode.Add(this[i].getFileName(), levelNode);
            }
        }
    }

    public void loadScores(JSONNode levelsNode)
    {
        for (int i = 0; i < Count; i++)
        {
            // Levels with no entry in levelsNode are left untouched.
            JSONNode levelNode = levelsNode.getJSONNode(this[i].getFileName());
            if (levelNode != null)
            {
                this[i].loadScore(levelNode);
            }
        }
    }

	public void loadResources()
	{
		for (int i = 0; i < Count; i++)
		{
			this[i].loadResource();
		}
	}
	
	public void unloadResources()
	{
		for (int i = 0; i < Count; i++)
		{
			this[i].unloadResource();
		}
	}
}
