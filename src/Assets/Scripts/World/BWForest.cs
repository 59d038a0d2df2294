/*
 * Sets up the forest world by overriding each setup step of BWCustomWorld, calling the base step
 * first and then writing forest values into the shared fields: name and first-level hint, asset
 * path, background prefab, achievement IDs, unlock star count, textures, object types and the
 * destroy effect prefab. setGameObjects reads textures.ballOverlay, so setTextures must run before
 * it.
 */
using UnityEngine;

public class BWForest : BWCustomWorld
{
    public BWForest()
    {
    }

    public override void setInfo()
    {
        base.setInfo();

        name = BWActivity.getStr(R_string.worlds_forest);
        firstLevelMessage = BWActivity.getStr(R_string.worlds_hint_forest);

        assetsPath = R_Paths.Worlds_Forest;

        backgroundPrefab = R_Prefab.Worlds_Forest_Background_Prefab_background;

        achievementID_Google = "ACHIEVEMENT_ID_FOREST";
        achievementID_Apple = "Forest";

        // One star opens this world, the lowest threshold of the six worlds registered in
        // BWWorlds; the others need 30 to 200.
        StarsNeedForOpen = 1;
    }

    public override void setLevels()
    {
        base.setLevels();
    }

    public override void setTextures()
    {
        base.setTextures();

        textures.world_logo_menu = AllTextures.get(R_Png.Worlds_Forest_Logo_menu);
        textures.button_level = AllTextures.get(R_Png.Worlds_Forest_Button_level);

        textures.ballOverlay = AllTextures.get(R_Png.Worlds_Forest_Balls_Overlay);
    }

    public override void setGameObjects()
    {
        base.setGameObjects();

        // Seven ball types are registered, each pairing its own sprite with the shared overlay.
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Forest_Balls_1), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Forest_Balls_2), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Forest_Balls_3), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Forest_Balls_4), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Forest_Balls_5), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Forest_Balls_6), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Forest_Balls_7), textures.ballOverlay);

        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Box1));
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Box2));
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Box3));
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Box4));
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Box5));

        // Read after all five standard boxes are added, so it is 5 here, and every triangle box
        // gets this same value; adding a standard box above this line raises it for all triangles.
        int typeOffset = objects.boxes_stand.Count;

        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Triangle1), typeOffset);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Triangle2), typeOffset);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Triangle3), typeOffset);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Triangle4), typeOffset);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Forest_Boxes_Triangle5), typeOffset);
    }

    public override void setEffects()
    {
        base.setEffects();

        // Only the per-world destroy effect is set; the bomb effect keeps the default that
        // BWEffects gives it.
        effects.effectDestroy = R_Prefab.Worlds_Forest_Effects_Prefab_destroy;
    }
}
