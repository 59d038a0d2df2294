/*
 * An invisible object (type 700, null prefab) that sets the scene's gravity once. On its first
 * update it passes the negated vector of length `gravity` at `angle` degrees to game.setGravity,
 * then sets isNeedDestroy so it never applies again. For example, an angle of 90 gives cos 0 and
 * sin 1, so the call is setGravity(-0, -gravity). The angle is saved under "angle" and defaults to
 * 90.
 */
using System;
using UnityEngine;

public class BWCustomGravityChanger : BWCustomObj
{
    public BWCustomGravityChanger(Sprite ASprite) : base(ASprite)
    {
        Type = 700;

        PrefabPath = R_Prefab.Prefabs_Prefab_Null;
    }

    /// <summary>
    /// Subclasses scale this value in their constructors.
    /// </summary>
    protected float gravity = BWGameBoxScene.gravityDefaultY;

    float angleDef = 90;
    float angle = 90;

    public override void addToScene(BWGameBoxScene AGame)
    {
        base.addToScene(AGame);
    }

    public override void onUpdate(float pSecondsElapsed)
    {
        base.onUpdate(pSecondsElapsed);

        if (isNeedDestroy)
        {
            return;
        }

        float angleCur = CGMath.DegToRad(angle);

        float x = (float)(gravity * Math.Cos(angleCur));
        float y = (float)(gravity * Math.Sin(angleCur));
        
        game.setGravity(-x,-y);
        
        // Marks the changer as done, so the early return above skips every later update.
        isNeedDestroy = true;
    }

    public override void Assign(BWCustomObj src)
    {
       base.Assign(src);

       BWCustomGravityChanger next = (BWCustomGravityChanger)src;

       angle = next.angle;
    }

    public override void SaveTo(JSONNode ANode)
    {
        base.SaveTo(ANode);
        CGJSONHelper.writeFloat(ANode, "angle", angle);
    }

    public override void LoadFrom(JSONNode ANode)
    {
        base.LoadFrom(ANode);
        angle = CGJSONHelper.readFloat(ANode, "angle", angleDef);
    }
}
