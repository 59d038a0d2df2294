/*
 * A gravity changer, type 701, that keeps the default gravity magnitude.
 */
using UnityEngine;

public class BWGravityChangerFull : BWCustomGravityChanger
{
    public static int type = 701;

    public BWGravityChangerFull(Sprite ASprite)
		: base(ASprite)
	{
        Type = type;
        
    }

}
