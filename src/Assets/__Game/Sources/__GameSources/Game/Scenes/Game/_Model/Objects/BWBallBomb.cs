/*
 * A ball bonus (type 201) that, once detonate has been called, counts frame time and flags itself
 * as destroying after BWBombAlgorithms.detonateTime. Its destroy action then runs the shared blast
 * centred on itself.
 */
using System;
using UnityEngine;
 
public class BWBallBomb : BWCustomBallBonus
{
    public static int typeBallBomb = 201;
    private bool isDetonate;
    private float detonateSecondsElapsed;

    public BWBallBomb(Sprite ASprite) : base(ASprite)
    {
        Type = typeBallBomb;
        PrefabPath = R_Prefab.Worlds_DefaultWorld_Balls_Prefab_ball_bomb;

        notCheckInPuzzle = true;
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
            // Time counts only after detonation, so a bomb hit by another blast goes off 0.5 s
            // later rather than in the same pass.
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

        // The blast runs after the base destroy steps, using this ball's centre.
        BWBombAlgorithms.onDestroyAction(this);
    }

    public override void SaveTo(JSONNode ANode)
    {
        base.SaveTo(ANode);
    }

    public override void LoadFrom(JSONNode ANode)
    {
        base.LoadFrom(ANode);
    }
}
