/*
 * Keeps one static list of all worlds plus a typed field for each, and serializes every world's
 * scores to one JSON string and back. init must run before the other members, which read worlds.
 * Each world's saveName is its key in the JSON root; a world that writes nothing is left out, and
 * on load a world with no key keeps its current scores.
 */
using System;

public static class BWWorlds
{
    public static WorldsList worlds;

    public static BWForest forest;
    public static BWMetal metal;
    public static BWIce ice;
    public static BWWater water;
    public static BWSky sky;
    public static BWSpace space;

    private static void addWorld(BWCustomWorld pWorld, string pSaveName)
    {
        pWorld.saveName = pSaveName;
        worlds.Add(pWorld);
    }

    public static void init()
    {
        worlds = new WorldsList();

        // The order of adding fixes the list indices: forest 0, ice 1, water 2, sky 3, space 4,
        // metal 5.
        forest = new BWForest();
        addWorld(forest, "forest");

        ice = new BWIce();
        addWorld(ice, "ice");

        water = new BWWater();
        addWorld(water, "water");

        sky = new BWSky();
        addWorld(sky, "sky");

        space = new BWSpace();
        addWorld(space, "space");

        metal = new BWMetal();
        addWorld(metal, "metal");
    }

    public static BWCustomWorld getCurrentWorld()
    {
        // Only caps from above: with six worlds, a worldNumber of 9 gives index 5, metal.
        return worlds[Math.Min(worlds.Count - 1, BWGameScene.worldNumber)];
    }

    public static string saveScores()
    {
        JSONNode root = new JSONClass();

        for (int i = 0; i < worlds.Count; i++)
        {
            saveWorld(worlds[i], root);
        }

        return CGJSONHelper.DataString(root);
    }

    private static void saveWorld(BWCustomWorld pWorld, JSONNode root)
    {
        JSONNode worldNode = new JSONClass();

        pWorld.saveScores(worldNode);

        if (worldNode.Count > 0)
        {
            root.Add(pWorld.saveName, worldNode);
        }
    }

    public static void loadScores(string data, bool AUpdateOld)
    {
        // AUpdateOld is passed unchanged to every world's loadScores.
        JSONNode root = JSON.Parse(data);

        for (int i = 0; i < worlds.Count; i++)
        {
            loadWorld(worlds[i], root, AUpdateOld);
        }
    }

    private static void loadWorld(BWCustomWorld pWorld, JSONNode root, bool AUpdateOld)
    {
        JSONNode worldNode = CGJSONHelper.getJSONNode(root, pWorld.saveName);

        if (worldNode != null)
        {
            pWorld.loadScores(worldNode, AUpdateOld);
        }
    }
}
