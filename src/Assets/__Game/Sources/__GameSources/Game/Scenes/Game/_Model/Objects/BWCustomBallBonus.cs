/*
 * Base for bonus balls: type 200, bonus and damageable, with notCheckInPuzzle set.
 */
using System;
using UnityEngine;

public class BWCustomBallBonus : BWCustomBall
{
    public BWCustomBallBonus(Sprite ASprite) : base(ASprite)
    {
        Type = 200;

        setIsBonus(true);
        setIsDamage(true);

        notCheckInPuzzle = true;
    }
}
