/*
 * Builds one world's prototype objects and records each in registredObjects together with the
 * effect path used when it is destroyed. The constructor registers the objects every world shares.
 * The world then adds its own standard balls, boxes and triangles through the add methods. Each of
 * these goes into its own list, and that list's length sets the next type number, so the order of
 * the add calls decides every type.
 */
using UnityEngine;

/// <summary>
/// Прототипы объектов мира, по типу из файла уровня создается копия
/// </summary>
public class BWGameObjects
{
    /// <summary>
    /// Every registration reads world.effects through this field.
    /// </summary>
    public BWCustomWorld world;
    public BWRegistredObjects registredObjects = new BWRegistredObjects();

    /// <summary>
    /// Each list holds the prototypes added so far; its Count is the offset given to the next one's
    /// type.
    /// </summary>
    public BWObjList balls_stand = new BWObjList();
    public BWObjList boxes_stand = new BWObjList();
    public BWObjList boxes_triangle = new BWObjList();
    public BWObjList modifiers = new BWObjList();

    public BWGameObjects(BWCustomWorld AWorld)
    {
        // Assigned first, because addDefaultObjects reads world.effects for every prototype it
        // registers.
        world = AWorld;

        addDefaultObjects();
    }

    /// <summary>
    /// Stores the effect path on the prototype before handing it to registredObjects, so each
    /// registered object carries one.
    /// </summary>
    private void register(BWCustomObj AObj, string AEffectPath)
    {
        AObj.PrefabEffectDestroyPath = AEffectPath;
        registredObjects.registerObj(AObj);
    }

    // объекты общего мира: бомбы, металл, стартер шариков, гравитация
    private void addDefaultObjects()
    {
        // Both shadows are fetched once and shared by the balls and the square boxes below.
        Sprite ballShadow = AllTextures.get(R_Png.Worlds_DefaultWorld_Balls_Shadow);
        Sprite boxShadow = AllTextures.get(R_Png.Worlds_DefaultWorld_Boxes_Box_shadow);

        BWBallBomb ballBomb = new BWBallBomb(AllTextures.get(R_Png.Worlds_DefaultWorld_Balls_Bomb));
        ballBomb.setSpriteShadow(ballShadow);
        register(ballBomb, world.effects.effectBombDestroy);

        BWBallBombTimer ballBombTimer = new BWBallBombTimer(AllTextures.get(R_Png.Worlds_DefaultWorld_Balls_Bomb_timer));
        ballBombTimer.setSpriteShadow(ballShadow);
        register(ballBombTimer, world.effects.effectBombDestroy);

        BWBoxMetal boxMetal = new BWBoxMetal(AllTextures.get(R_Png.Worlds_DefaultWorld_Boxes_Box_metal));
        boxMetal.setSpriteShadow(boxShadow);
        register(boxMetal, world.effects.effectDestroy);

        BWBoxBomb boxBomb = new BWBoxBomb(AllTextures.get(R_Png.Worlds_DefaultWorld_Boxes_Box_bomb));
        boxBomb.setSpriteShadow(boxShadow);
        register(boxBomb, world.effects.effectBombDestroy);

        BWBoxBombTimer boxBombTimer = new BWBoxBombTimer(AllTextures.get(R_Png.Worlds_DefaultWorld_Boxes_Box_bomb_timer));
        boxBombTimer.setSpriteShadow(boxShadow);
        register(boxBombTimer, world.effects.effectBombDestroy);

        BWBoxTriangleMetal triangleMetal = new BWBoxTriangleMetal(AllTextures.get(R_Png.Worlds_DefaultWorld_Boxes_Triangle_metal));
        triangleMetal.setSpriteShadow(AllTextures.get(R_Png.Worlds_DefaultWorld_Boxes_Triangle_shadow));
        register(triangleMetal, world.effects.effectDestroy);

        // These four prototypes get no shadow.
        register(new BWBallsStarter(AllTextures.get(R_Png.Worlds_DefaultWorld_Initializers_Balls_starter)), world.effects.effectDestroy);
        register(new BWGravityChangerFull(AllTextures.get(R_Png.Worlds_DefaultWorld_Modifiers_Gravity_full)), world.effects.effectDestroy);
        register(new BWGravityChangerHalf(AllTextures.get(R_Png.Worlds_DefaultWorld_Modifiers_Gravity_half)), world.effects.effectDestroy);
        register(new BWGravityChangerNull(AllTextures.get(R_Png.Worlds_DefaultWorld_Modifiers_Gravity_null)), world.effects.effectDestroy);
    }

    /// <summary>
    /// Shorthand that adds the ball with the default ball shadow.
    /// </summary>
    public void addStandartBall(Sprite ASprite, Sprite ASpriteOverlay)
    {
        addStandartBall(ASprite, ASpriteOverlay, true);
    }

    // шарики мира: типы 100, 101, ...
    public void addStandartBall(Sprite ASprite, Sprite ASpriteOverlay, bool AShadow)
    {
        BWBallStandart ball = new BWBallStandart(ASprite);
        // Type is raised by the number of balls already added: the first keeps its constructor
        // value, and the third gets that value plus 2.
        ball.Type += balls_stand.Count;
        ball.setSpriteOverlay(ASpriteOverlay);
        if (AShadow)
        {
            ball.setSpriteShadow(AllTextures.get(R_Png.Worlds_DefaultWorld_Balls_Shadow));
        }
        // Added only after the type is set, so Count still matched this ball's offset.
        balls_stand.Add(ball);
        register(ball, world.effects.effectDestroy);
    }

    public void addStandartBox(Sprite ASprite)
    {
        addStandartBox(ASprite, true);
    }

    // ящики мира: типы 300, 301, ...
    public void addStandartBox(Sprite ASprite, bool AShadow)
    {
        BWBoxStandart box = new BWBoxStandart(ASprite);
        // Same scheme as balls: the first box keeps its constructor type, and each later one is
        // one higher.
        box.Type += boxes_stand.Count;
        if (AShadow)
        {
            box.setSpriteShadow(AllTextures.get(R_Png.Worlds_DefaultWorld_Boxes_Box_shadow));
        }
        boxes_stand.Add(box);
        register(box, world.effects.effectDestroy);
    }

    public void addTriangleBox(Sprite ASprite, int ATypeOffset)
    {
        addTriangleBox(ASprite, ATypeOffset, true);
    }

    // треугольники идут за ящиками мира: типы 300 + ATypeOffset, ...
    public void addTriangleBox(Sprite ASprite, int ATypeOffset, bool AShadow)
    {
        BWBoxTriangle triangle = new BWBoxTriangle(ASprite);
        // Example: ATypeOffset 5 with two triangles already added gives 307. The standard box
        // count plays no part, so only ATypeOffset separates these types from other types near
        // 300.
        triangle.Type = 300 + ATypeOffset + boxes_triangle.Count;
        if (AShadow)
        {
            triangle.setSpriteShadow(AllTextures.get(R_Png.Worlds_DefaultWorld_Boxes_Triangle_shadow));
        }
        boxes_triangle.Add(triangle);
        register(triangle, world.effects.effectDestroy);
    }
}
