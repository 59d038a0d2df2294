/*
 * Holds a named list of BWCustomObj items, passes per-object calls to each item, and converts
 * positions between scene coordinates and a fixed 0 to 1000 file space when saving and loading.
 * Destruction takes two passes: destroyAction runs the action of items flagged as destroying, and
 * removeFromSceneDestroyed later removes items whose isNeedDestroy is set. LoadFrom builds each
 * item from the prototype registered for its "type" in the current world, fills it from JSON and
 * maps its position back into the game box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BWObjList : List<BWCustomObj>
{
    /// <summary>
    /// Saved coordinates span 0 to quadSize on both axes, whatever the size of the game box.
    /// </summary>
    static float quadSize = 1000;

    public string name = string.Empty;

    public void setIsDestroying()
    {
        for (int i = 0; i < this.Count; i++)
        {
            this[i].setIsDestroying(true);
        }
    }


    public void destroyAction()
    {
        for (int i = 0; i < this.Count; i++)
        {
            if (this[i].getIsDestroying())
            {
                this[i].destroyAction();
            }
        }
    }

    public void addToScene(BWGameBoxScene AGame)
    {
        for (int i = 0; i < this.Count; i++)
        {
            this[i].addToScene(AGame);
        }
    }

    public void removeFromSceneDestroyed()
    {
        // Walks backwards so that RemoveAt does not shift items that have not been visited yet.
        for (int i = Count - 1; i >= 0; i--)
        {
            if (this[i].isNeedDestroy)
            {
                this[i].removeFromScene();
                RemoveAt(i);
            }
        }
    }

    public void removeFromSceneAll()
    {
        for (int i = 0; i < this.Count; i++)
        {
            this[i].removeFromScene();
        }

        Clear();
    }

    public void sortByX()
    {
        // List.Sort is not stable, so items with equal centres may come out in any order.
        base.Sort((BWCustomObj a, BWCustomObj b) =>
        {
            return a.centerX().CompareTo(b.centerX());
        });
    }

    public void sortByY()
    {
        base.Sort((BWCustomObj a, BWCustomObj b) =>
        {
            return a.centerY().CompareTo(b.centerY());
        });
    }


    /// <summary>
    /// Fisher-Yates shuffle: n runs down from Count-1 to 1 and swaps slot n with a random index
    /// from 0 to n. Lists with zero or one item are left unchanged.
    /// </summary>
    public void Shuffle()
    {
        System.Random rng = new System.Random();
        int n = this.Count;

        while (n > 1)
        {
            n--;

            int k = rng.Next(n + 1);
            BWCustomObj value = this[k];
            this[k] = this[n];
            this[n] = value;
        }
    }


    public void SaveTo(JSONArray ANode, CGRect gameBoxBounds)
    {
        for (int i = 0; i < Count; i++)
        {
            JSONNode node = new JSONClass();
            this[i].SaveTo(node);

            // The item writes its own fields first, then x and y in that node are overwritten with
            // file-space values.
            convertScreenToFile(node, gameBoxBounds);

            ANode.Add(node);
        }
    }

    public void LoadFrom(JSONArray ANode, CGRect gameBoxBounds)
    {
        // Loading replaces the contents rather than appending to them.
        Clear();

        for (int i = 0; i < ANode.Count; i++)
        {
            JSONNode node = ANode[i];

            // A missing "type" reads as -1. getObjByType returns null for any type that is not
            // registered, so such entries are skipped silently.
            int type = CGJSONHelper.readInt(node, "type", -1);

            BWCustomObj item = BWWorlds.getCurrentWorld().objects.registredObjects.getObjByType(type);

            if (item != null)
            {
                // LoadFrom and the coordinate mapping are applied to the result of makeCopy, not
                // to the registered instance.
                item = item.makeCopy();

                item.LoadFrom(node);

                convertFileToScreen(item, gameBoxBounds);

                Add(item);
            }
        }
    }


    public void convertScreenToFile(JSONNode node, CGRect gameBoxBounds)
    {
        float x = CGJSONHelper.readFloat(node, "x");
        float y = CGJSONHelper.readFloat(node, "y");

        // Example with left 0, bottom 0, width 20 and height 10: scene x 5 gives 5/20*1000 = 250,
        // and scene y 2 gives (10-2)/10*1000 = 800, so file y is measured down from the top of the
        // box.
        x = (x - gameBoxBounds.left) / gameBoxBounds.width() * quadSize;
        y = ((gameBoxBounds.height() - (y - gameBoxBounds.bottom)) / gameBoxBounds.height()) * quadSize;

        CGJSONHelper.writeFloat(node, "x", x);
        CGJSONHelper.writeFloat(node, "y", y);
    }

    /// <summary>
    /// Expects item.x and item.y to still hold file-space values from LoadFrom, and rewrites them
    /// as scene coordinates.
    /// </summary>
    public void convertFileToScreen(BWCustomObj item, CGRect gameBoxBounds)
    {
        // 1000/10/4 = 25, so file positions are clamped to the range 25 to 975 before mapping,
        // which keeps each object at least 2.5% of the box away from its edges.
        float sizeInUnits = quadSize / 10 / 4;

        if (item.x < sizeInUnits)
        {
            item.x = sizeInUnits;

        }
        else if (item.x > quadSize - sizeInUnits)
        {
            item.x = quadSize - sizeInUnits;
        }

        if (item.y < sizeInUnits)
        {
            item.y = sizeInUnits;
        }
        else if (item.y > quadSize - sizeInUnits)
        {
            item.y = quadSize - sizeInUnits;
        }

        // This is the inverse of convertScreenToFile. With the same 20 by 10 box, file 250 maps
        // back to x 5, and file 800 maps to y 10 - 10/1000*800 = 2.
        item.x = gameBoxBounds.left + (gameBoxBounds.width() / quadSize) * item.x;
        item.y = gameBoxBounds.bottom + gameBoxBounds.height() - (gameBoxBounds.height() / quadSize) * item.y;
    }

    public void onUpdate(float pSecondsElapsed)
    {
        for (int i = 0; i < Count; i++)
        {
            this[i].onUpdate(pSecondsElapsed);
        }
    }
}
