/*
 * A bonus box, type 401, that is not damageable, so bomb blasts leave it alone.
 */
using System;
using UnityEngine;

public class BWBoxMetal : BWCustomBoxBonus
{
    public BWBoxMetal(Sprite ASprite) : base(ASprite)
    {
        Type = 401;

        setIsBonus(true);
        setIsDamage(false);
    }
}
