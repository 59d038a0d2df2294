/*
 * Sets up the space world, which besides the usual name, assets, textures, balls, boxes and
 * destroy effect adds a gravity planet. setTextures loads the planet and atmosphere sprites into
 * fields of this class, and setGameObjects then builds the planet from them, registers it and adds
 * it to the world's modifiers, so setTextures must run first.
 */
using UnityEngine;

public class BWSpace : BWCustomWorld
{
    /// <summary>
    /// Filled by setTextures and read by setGameObjects to build the planet.
    /// </summary>
    public Sprite textureGravityPlanet;

    public Sprite textureGravityPlanetAtmosphere;

    /// <summary>
    /// The gravity planet instance created in setGameObjects; a second setGameObjects call would
    /// create and register another one.
    /// </summary>
    public BWGravityPlanet objectGravityPlanet;

    public BWSpace()
    {
    }

    public override void setInfo()
    {
        base.setInfo();

        name = BWActivity.getStr(R_string.worlds_space);
        firstLevelMessage = BWActivity.getStr(R_string.worlds_hint_space);

        assetsPath = R_Paths.Worlds_Space;

        backgroundPrefab = R_Prefab.Worlds_Space_Background_Prefab_background;

        achievementID_Google = "ACHIEVEMENT_ID_SPACE";
        achievementID_Apple = "Space";

        // 160 stars, second only to metal's 200.
        StarsNeedForOpen = 160;
    }

    public override void setLevels()
    {
        base.setLevels();
    }

    public override void setTextures()
    {
        base.setTextures();

        textures.world_logo_menu = AllTextures.get(R_Png.Worlds_Space_Logo_menu);
        textures.button_level = AllTextures.get(R_Png.Worlds_Space_Button_level);

        textures.ballOverlay = AllTextures.get(R_Png.Worlds_Space_Balls_Overlay);

        textureGravityPlanet = AllTextures.get(R_Png.Worlds_Space_Modifiers_Gravity_planet);
        textureGravityPlanetAtmosphere = AllTextures.get(R_Png.Worlds_Space_Modifiers_Gravity_planet_atmosphere);
    }

    public override void setGameObjects()
    {
        base.setGameObjects();

        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Space_Balls_1), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Space_Balls_2), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Space_Balls_3), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Space_Balls_4), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Space_Balls_5), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Space_Balls_6), textures.ballOverlay);
        objects.addStandartBall(AllTextures.get(R_Png.Worlds_Space_Balls_7), textures.ballOverlay);

        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Box1));
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Box2));
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Box3));
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Box4));
        objects.addStandartBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Box5));

        // Five standard boxes were added above, so it is 5; each triangle gets the same offset.
        int typeOffset = objects.boxes_stand.Count;

        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Triangle1), typeOffset);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Triangle2), typeOffset);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Triangle3), typeOffset);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Triangle4), typeOffset);
        objects.addTriangleBox(AllTextures.get(R_Png.Worlds_Space_Boxes_Triangle5), typeOffset);

        // The planet is built from the sprites loaded in setTextures; if it ran before that step,
        // it would get null sprites.
        objectGravityPlanet = new BWGravityPlanet(textureGravityPlanet);
        objectGravityPlanet.setTextureAtmosphere(textureGravityPlanetAtmosphere);

        objects.registredObjects.registerObj(objectGravityPlanet);
        objects.modifiers.Add(objectGravityPlanet);
    }

    public override void setEffects()
    {
        base.setEffects();

        effects.effectDestroy = R_Prefab.Worlds_Space_Effects_Prefab_destroy;
    }
}
