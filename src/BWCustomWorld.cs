/*
 * Describes one game world: its name, save name, asset path, the star count that unlocks it, its
 * achievement IDs, and its levels, textures, effects and objects. The constructor runs virtual
 * setup hooks in a fixed order and then checks the result, so subclasses fill in data by
 * overriding the hooks. Scores go to and from a JSON node under a "puzzle" key, and only that
 * key's contents are delegated to the levels collection.
 */
using System;
using UnityEngine;

public class BWCustomWorld
{
	public String name;
	public String saveName;
	public String firstLevelMessage;
	public String assetsPath;
	public String backgroundPrefab;

	/// <summary>
	/// Must be non-zero or validate throws. isOpen compares a player's total stars against it.
	/// </summary>
	public int StarsNeedForOpen;
	public BWLevels levels;
	public BWTextures textures;
	public BWEffects effects;
	public BWGameObjects objects;


	/// <summary>
	/// These default to empty, so a subclass must set both in setInfo or the constructor throws.
	/// </summary>
	public String achievementID_Google = string.Empty;
	public String achievementID_Apple = string.Empty;

	/// <summary>
	/// The order matters: setInfo runs first so that assetsPath and name are set before setLevels
	/// reads them. The virtual hooks run before any subclass constructor body, so overrides must
	/// not depend on state that body sets.
	/// </summary>
	public BWCustomWorld()
	{
		setInfo();
		levels = new BWLevels(this);
		setLevels();

		textures = new BWTextures();
		setTextures();

		effects = new BWEffects();
		setEffects();

		objects = new BWGameObjects(this);
		setGameObjects();
		validate();
	}
	public virtual void setInfo()
	{
	}
	public virtual void setLevels()
	{
		// Level order comes from an "order" list under the world's "levels/" asset folder.
		levels.AddFromList(assetsPath + "levels/", "order");
	}
	public virtual void setTextures()
	{
	}
	public virtual void setGameObjects()
	{
	}
	public virtual void setEffects()
	{
	}

	/// <summary>
	/// For example, with StarsNeedForOpen 30, a total of 29 returns false and 30 returns true.
	/// </summary>
	public bool isOpen(int AStarsCount)
	{
		return AStarsCount >= StarsNeedForOpen;
	}

	/// <summary>
	/// Throws UnityException on the first unset field, which aborts construction of the world. A
	/// null name or backgroundPrefab throws NullReferenceException instead.
	/// </summary>
	void validate()
	{
		if (name.Length == 0)
		{
			throw new UnityException("Не присвоено название мира");
		}

		if (StarsNeedForOpen == 0)
		{
			throw new UnityException("Не назначено количество звезд для открытия мира");
		}
		textures.validate();
		effects.validate();

		if (achievementID_Google.Length == 0)
		{
			throw new UnityException("Не присвоен идентификатор награды Google Play Games");
		}
		if (achievementID_Apple.Length == 0)
		{
			throw new UnityException("Не присвоен идентификатор награды Google Play Games");
		}

		if (backgroundPrefab.Length == 0)
		{
			throw new UnityException("Не присвоен Prefab фона мира");
		}
		levels.validate();

	}

	public void saveScores(JSONNode worldNode)
	{
		// Scores are written into a fresh node, and it is attached only when the levels added
		// something, so worlds with no scores leave no "puzzle" entry.
		JSONNode puzzleNode = new JSONClass();
		levels.saveScores(puzzleNode);
		if (puzzleNode.Count > 0)
		{
			worldNode.Add("puzzle", puzzleNode);
		}
	}
	public void loadScores(JSONNode worldNode, bool AUpdateOld)
	{
		JSONNode puzzleNode = CGJSONHelper.getJSONNode(worldNode, "puzzle");
		if (puzzleNode != null)
		{
			levels.loadScores(puzzleNode);
			// When AUpdateOld is set, every level not yet completed after loading gets
			// UnlockFromUpdateOld.
			if (AUpdateOld)
			{
				for (int i = 0; i < levels.Count; i++)
				{
					if (!((BWLevel)levels[i]).isCompleted())
					{
						((BWLevel)levels[i]).UnlockFromUpdateOld();
					}
				}
			}
		}
	}
}
