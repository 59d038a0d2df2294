/*
 * Groups the scene's game objects into five named BWObjList lists and passes each lifecycle call
 * (update, destroy passes, scene add and remove, save and load) to every list in turn. All loops
 * walk listOfList in the order the constructor fills it, so initializers are handled before
 * modifiers, statics, boxes and then balls. SaveToNode writes each non-empty list as a JSON array
 * keyed by the list's name, and LoadFromNode reads back only the keys that are present.
 */
using System.Collections.Generic;
using UnityEngine;

public class BWModel
{
    public BWObjList initializers;
    public BWObjList modifiers;
    public BWObjList statics;
    public BWObjList boxes;
    public BWObjList balls;

    /// <summary>
    /// Holds the same five list objects as the public fields, and its order sets the processing
    /// order for every method below.
    /// </summary>
    List<BWObjList> listOfList = new List<BWObjList>();

    public BWModel()
    {
        initializers = new BWObjList();
        // Each name is also the JSON key used by SaveToNode and LoadFromNode, so renaming one
        // stops previously saved data for that list from loading.
        initializers.name = "initializers";
        listOfList.Add(initializers);

        modifiers = new BWObjList();
        modifiers.name = "modifiers";
        listOfList.Add(modifiers);

        statics = new BWObjList();
        statics.name = "statics";
        listOfList.Add(statics);

        boxes = new BWObjList();
        boxes.name = "boxes";
        listOfList.Add(boxes);

        balls = new BWObjList();
        balls.name = "balls";
        listOfList.Add(balls);
    }

    public void removeFromSceneAll()
    {
        for (int i = 0; i < listOfList.Count; i++)
        {
            listOfList[i].removeFromSceneAll();
        }
    }


    /// <summary>
    /// BWObjList.removeFromSceneAll also empties each list, so after clear every list is empty.
    /// </summary>
    public void clear()
    {
        removeFromSceneAll();
    }

    public void addToScene(BWGameBoxScene AGame)
    {
        for (int i = 0; i < listOfList.Count; i++)
        {
             listOfList[i].addToScene(AGame);
        }
    }

    public void destroyAction()
    {
        for (int i = 0; i < listOfList.Count; i++)
        {
            listOfList[i].destroyAction();
        }
    }

    public void removeFromSceneDestroyed()
    {
        for (int i = 0; i < listOfList.Count; i++)
        {
             listOfList[i].removeFromSceneDestroyed();
        }
    }

    public void SaveToNode(JSONNode ANode, CGRect gameBoxBounds)
    {
        for (int i = 0; i < listOfList.Count; i++)
        {
            BWObjList list = listOfList[i];

            // Empty lists write no key at all, which LoadFromNode treats as absent.
            if (list.Count > 0)
            {
                JSONArray listNode = new JSONArray();
                list.SaveTo(listNode, gameBoxBounds);
                ANode.Add(list.name, listNode);
            }
        }
    }

    public void LoadFromNode(JSONNode ANode, CGRect gameBoxBounds)
    {
        for (int i = 0; i < listOfList.Count; i++)
        {
            BWObjList list = listOfList[i];

            // A missing key leaves that list as it is; a present key makes BWObjList.LoadFrom
            // clear the list and rebuild it.
            if (!CGJSONHelper.isNull(ANode, list.name))
            {
                JSONArray listNode = CGJSONHelper.getJSONArray(ANode, list.name);
                list.LoadFrom(listNode, gameBoxBounds);
            }
        }
    }

    public void onUpdate(float pSecondsElapsed)
    {
        for (int i = 0; i < listOfList.Count; i++)
        {
            listOfList[i].onUpdate(pSecondsElapsed);
        }
    }

    public void reset()
    {
        clear();
    }
}
