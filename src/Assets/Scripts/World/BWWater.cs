/*
 * Configures the water world with the standard setup steps, each calling the base first: names and
 * hint, asset path, background, achievement IDs, unlock cost, textures, seven balls, five boxes,
 * five triangle boxes and the destroy effect. It differs from the other worlds by passing false as
 * the last argument when adding every ball, box and triangle box.
 */
using UnityEngine;

public class BWWater : BWCustomWorld
{
    public BWWater()
    {
    }

    public override void setInfo()
    {
        base.setInfo();

        name = BWActivity.getStr(R_string.worlds_water);
        firstLevelMessage = BWActivity.getStr(R_string.worlds_hint_water);

        assetsPath = R_Paths.Worlds_Water;

        backgroundPrefab = R_Prefab.Worlds_Water_Background_Prefab_background;

        achievementID_Google = "ACHIEVEMENT_ID_WATER";
        achievementID_Apple = "Water";

        // 70 stars, between ice (30) and sky (110).
        StarsNeedForOpen = 70;
    }

    public override void setLevels()
    {
        base.setLevels();
    }

    public override void setTextures()
    {
        base.setTextures();

        textures.world_logo_menu = AllTextures.get(R_Png.Worlds_Water_Logo_menu);
        textures.button_level = AllTextures.get(R_Png.Worlds_Water_Button_level);

        // setGameObjects passes this overlay to every ball, so it must be loaded first.
        textures.ballOverlay = AllTextures.get(R_Png.Worlds_Water_Balls_Overlay);
    }

    public override void setGameObjects()
    {
        base.setGameObjects();

        // The trailing false is given to all seventeen object types in this world; the other
        // worlds call the add methods without it.
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Water_Balls_1), textures.ballOverlay, false);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Water_Balls_2), textures.ballOverlay, false);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Water_Balls_3), textures.ballOverlay, false);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Water_Balls_4), textures.ballOverlay, false);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Water_Balls_5), textures.ballOverlay, false);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Water_Balls_6), textures.ballOverlay, false);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Water_Balls_7), textures.ballOverlay, false);

        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Box1), false);
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Box2), false);
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Box3), false);
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Box4), false);
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Box5), false);

        // Counted after the five standard boxes, so 5; the triangle boxes all receive it alongside
        // false.
        int typeOffset = objects.boxes_stand.Count;

        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Triangle1), typeOffset, false);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Triangle2), typeOffset, false);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Triangle3), typeOffset, false);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Triangle4), typeOffset, false);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Water_Boxes_Triangle5), typeOffset, false);
    }

    public override void setEffects()
    {
        base.setEffects();

        // The bomb effect keeps the default from BWEffects.
        effects.effectDestroy = R_Prefab.Worlds_Water_Effects_Prefab_destroy;
    }
}
