/*
 * A plain ball, type 100, that is neither a bonus nor damageable.
 */
using System;
using UnityEngine;

public class BWBallStandart : BWCustomBall
{
    public BWBallStandart(Sprite ASprite) : base(ASprite)
    {
        Type = 100;

        setIsBonus(false);
        setIsDamage(false);
   }
}
