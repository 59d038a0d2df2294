/*
 * A gravity changer, type 702, whose magnitude is 0.4 times the default gravity.
 */
using System;
using UnityEngine;

public class BWGravityChangerHalf : BWCustomGravityChanger
{
    public static int type = 702;

    public BWGravityChangerHalf(Sprite ASprite) : base(ASprite)
    {
        Type = type;

        this.gravity = this.gravity * 0.4f;
    }
}
