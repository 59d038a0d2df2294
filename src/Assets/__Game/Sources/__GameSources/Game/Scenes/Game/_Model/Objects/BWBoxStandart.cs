/*
 * A plain damageable box, type 300, that is not a bonus.
 */
using System;
using UnityEngine;

public class BWBoxStandart : BWCustomBox
{
    public BWBoxStandart(Sprite ASprite) : base(ASprite)
    {
        Type = 300;

        setIsBonus(false);
        setIsDamage(true);
    }
}
