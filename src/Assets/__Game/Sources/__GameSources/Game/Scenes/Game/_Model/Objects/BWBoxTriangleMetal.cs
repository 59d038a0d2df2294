/*
 * A triangle box variant, type 450, that is a bonus and not damageable.
 */
using UnityEngine;

public class BWBoxTriangleMetal : BWBoxTriangle
{
    public BWBoxTriangleMetal(Sprite ASprite)
        : base(ASprite)
    {
        Type = 450;

        setIsBonus(true);
        setIsDamage(false);
    }
}
