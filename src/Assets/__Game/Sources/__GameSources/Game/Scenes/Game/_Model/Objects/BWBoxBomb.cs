/*
 * A damageable bonus box (type 402) with the same delayed detonation as the ball bomb. After
 * detonate, it flags itself as destroying once BWBombAlgorithms.detonateTime has passed, and its
 * destroy action runs the blast centred on itself.
 */
using System;
using UnityEngine;

public class BWBoxBomb : BWCustomBoxBonus
{
    public static int type = 402;

    private bool isDetonate;
    private float detonateSecondsElapsed;

    public BWBoxBomb(Sprite ASprite) : base(ASprite)
    {
        Type = type;

        setIsBonus(true);
        setIsDamage(true);

        PrefabPath = R_Prefab.Worlds_DefaultWorld_Boxes_Prefab_box_bomb;
    }

    public void detonate()
    {
        isDetonate = true;
    }


    public override void onUpdate(float pSecondsElapsed)
    {
        base.onUpdate(pSecondsElapsed);

        if (isDetonate)
        {
            // Counts only after detonate has been called, for example by a nearby blast.
            detonateSecondsElapsed += pSecondsElapsed;

            if (detonateSecondsElapsed >= BWBombAlgorithms.detonateTime)
            {
                setIsDestroying(true);
            }
        }
    }

    public override void onDestroyAction()
    {
        base.onDestroyAction();

        BWBombAlgorithms.onDestroyAction(this);
    }
}
