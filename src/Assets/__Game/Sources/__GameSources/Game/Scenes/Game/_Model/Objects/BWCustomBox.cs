/*
 * Base box type: by default type 300, damageable, with the plain box prefab. addToScene applies
 * the shadow sprite and shrinks scaleObj by 6%, for example from 1.0 to 0.94, then applies that
 * scale to each of the main, overlay and shadow objects that exists. Assign copies the shadow
 * sprite.
 */
using System;
using UnityEngine;

public class BWCustomBox : BWCustomObj
{
    Sprite spriteShadow;

    public BWCustomBox(Sprite ASprite) : base(ASprite)
    {
        Type = 300;

        setIsBonus(false);
        setIsDamage(true);

        PrefabPath = R_Prefab.Worlds_DefaultWorld_Boxes_Prefab_box;
    }

    public void setSpriteShadow(Sprite ASpriteShadow)
    {
        this.spriteShadow = ASpriteShadow;
    }

    public Sprite getSpriteShadow()
    {
        return this.spriteShadow;
    }

    public override void addToScene(BWGameBoxScene AGame)
    {
        base.addToScene(AGame);

        SetShadowSprite(spriteShadow);
        // Multiplies the scale set by the base addToScene, and the new scale must be pushed to the
        // three objects below to take effect.
        scaleObj *= 0.94f;


        if (objMain != null)
        {
            objMain.SetScale(scaleObj);
        }

        if (objOverlay != null)
        {
            objOverlay.SetScale(scaleObj);
        }

        if (objShadow != null)
        {
            objShadow.SetScale(scaleObj);
        }
    }

    public override void onUpdate(float pSecondsElapsed)
    {
        base.onUpdate(pSecondsElapsed);
    }

  

    public override void Assign(BWCustomObj src)
    {
        base.Assign(src);

        BWCustomBox next = (BWCustomBox)src;

         spriteShadow = next.spriteShadow;
    }
}
