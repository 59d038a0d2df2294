/*
 * A damageable triangular box (type 350) that rotates its main and shadow objects by `angle`
 * degrees when added to the scene. The angle is stored with its sign flipped: a file value of 30
 * loads as -30 and saves back as 30, so values survive a round trip. Assign copies the angle from
 * the source.
 */
using System;
using UnityEngine;

public class BWBoxTriangle : BWCustomBox
{
    float angle=0f;

    public BWBoxTriangle(Sprite ASprite) : base(ASprite)
    {
        Type = 350;

        setIsBonus(false);
        setIsDamage(true);

        PrefabPath = R_Prefab.Worlds_DefaultWorld_Boxes_Prefab_triangle;
    }

    public override void addToScene(BWGameBoxScene AGame)
    {
        base.addToScene(AGame);

        objMain.SetRotateDeg(angle);

        objShadow.SetRotateDeg(angle);
    }

    public override void Assign(BWCustomObj src)
    {
        base.Assign(src);

        // The source must be a BWBoxTriangle or this cast throws.
        BWBoxTriangle next = (BWBoxTriangle)src;

        angle = next.angle;
    }

    public override void onUpdate(float pSecondsElapsed)
    {
        base.onUpdate(pSecondsElapsed);
    }

    public override void SaveTo(JSONNode ANode)
    {
        base.SaveTo(ANode);

        CGJSONHelper.writeFloat(ANode, "angle", -angle);
    }

    public override void LoadFrom(JSONNode ANode)
    {
        base.LoadFrom(ANode);

        angle = -CGJSONHelper.readFloat(ANode, "angle", 0f);
    }
}
