/*
 * Base ball type: by default type 100 with the plain ball prefab. addToScene applies the overlay
 * and shadow sprites, sets a rotation and takes the main object's CGDragObject, whose joint
 * distance is capped at four cells. The destroy action tears down that drag component. Velocity
 * and force are applied only when a Rigidbody2D is present, and the "not_check" flag is persisted.
 */
using System;
using UnityEngine;

public class BWCustomBall : BWCustomObj
{
    Vector2 objPosMoveBase = new Vector2();

    public int tag;
    public bool notCheckInPuzzle;

    public Sprite spriteOverlay;
    public Sprite spriteShadow;

    CGDragObject moveObj;

    float shadowOffs;


    public BWCustomBall(Sprite ASprite) : base(ASprite)
    {
        Type = 100;

        setIsBonus(false);
        setIsDamage(false);

        PrefabPath = R_Prefab.Worlds_DefaultWorld_Balls_Prefab_ball;
    }

    public override void addToScene(BWGameBoxScene AGame)
    {
        base.addToScene(AGame);

        SetOverlaySprite(spriteOverlay);
        SetShadowSprite(spriteShadow);

        var rand = new System.Random();
        float angle = (float)(Math.PI * 2 * rand.Next());

        objMain.SetRotateRad(angle);

        moveObj = objMain.GetComp<CGDragObject>();
        // With cellSize 40, the drag joint is capped at 160.
        moveObj.SetMaxJointDistance(BWGameBoxScene.cellSize * 4);
    }


    public override void onDestroyAction()
    {
        base.onDestroyAction();

        DestroyDragObject();
    }

    /// <summary>
    /// moveObj is set to null afterwards, so a second call does nothing.
    /// </summary>
    public void DestroyDragObject()
    {
        if (moveObj != null)
        {
            moveObj.OnDestroyThis();
            // Removes the drag component; Unity carries out Destroy at the end of the current
            // frame.
            GameObject.Destroy(moveObj);
            moveObj = null;
        }
    }

    Vector2 objPosMove()
    {
        // Reuses one field, but Vector2 is a struct, so callers receive a copy.
        objPosMoveBase.Set(centerX(), centerY());
        return objPosMoveBase;
    }

    public override void onUpdate(float pSecondsElapsed)
    {
        base.onUpdate(pSecondsElapsed);
    }

    public void setSpriteOverlay(Sprite ASpriteOverlay)
    {
        this.spriteOverlay = ASpriteOverlay;
    }

    public void setSpriteShadow(Sprite ASpriteShadow)
    {
        this.spriteShadow = ASpriteShadow;
    }

    public Sprite getSpriteOverlay()
    {
        return this.spriteOverlay;
    }

    public Sprite getSpriteShadow()
    {
        return this.spriteShadow;
    }

    public void setLinearVelocity(float x, float y)
    {
        // Does nothing when the main object has no Rigidbody2D.
        if (objMain.rigidbody2D != null)
        {
            objMain.rigidbody2D.velocity = new Vector2(x, y);
        }
    }

    public void ApplyForce(Vector2 AForce)
    {
        if (objMain.rigidbody2D != null)
        {
            objMain.rigidbody2D.AddForce(AForce);
        }
    }

    public override void Assign(BWCustomObj src)
    {
        base.Assign(src);

        // The source must be a BWCustomBall or this cast throws.
        BWCustomBall next = (BWCustomBall)src;

        spriteOverlay = next.spriteOverlay;
        spriteShadow = next.spriteShadow;
    }

    public override void SaveTo(JSONNode ANode)
    {
        base.SaveTo(ANode);

        CGJSONHelper.writeBoolean(ANode, "not_check", notCheckInPuzzle);
    }

    public override void LoadFrom(JSONNode ANode)
    {
        base.LoadFrom(ANode);

        notCheckInPuzzle = CGJSONHelper.readBoolean(ANode, "not_check", false);
    }
}
