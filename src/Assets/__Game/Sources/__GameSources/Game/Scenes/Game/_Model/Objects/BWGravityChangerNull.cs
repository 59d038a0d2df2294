/*
 * A gravity changer, type 703, with zero magnitude, so it sets the gravity to zero whatever its
 * angle.
 */
using UnityEngine;

public class BWGravityChangerNull : BWCustomGravityChanger
{
    public static int type = 703;

    public BWGravityChangerNull(Sprite ASprite)
		: base(ASprite)
	{
        Type = type;

        this.gravity = 0f;
    }

}
