/*
 * Base for bonus boxes: type 400, a bonus and damageable.
 */
using System;
using UnityEngine;

public class BWCustomBoxBonus : BWCustomBox
{
    public BWCustomBoxBonus(Sprite ASprite) : base(ASprite)
    {
        Type = 400;

        setIsBonus(true);
        setIsDamage(true);
    }
}
