/*
 * Runs the blast shared by ball bombs and box bombs when one is destroyed. Each ball within the
 * radius that is not already destroying has its velocity replaced by a push away from the bomb,
 * which weakens with distance. Damageable balls either start their own detonation, if they are
 * bombs, or are destroyed at once. Damageable boxes within the radius are detonated or destroyed
 * in the same way but are not pushed.
 */
using System;
using UnityEngine;

public class BWBombAlgorithms
{
    public static float detonateTime = 0.5f;

    public static void onDestroyAction(BWCustomObj pObj)
    {
        // The radius is 2.5 cells; with cellSize 40 it is 100.
        float radius = BWBombAlgorithms.radius*BWGameBoxScene.cellSize;
        // The full push strength is 30 cells' worth of velocity.
        float linearImpulse = BWGameBoxScene.cellSize * 30;

        Vector2 p1 = CGVector2Pool.obtain(pObj.centerX(), pObj.centerY());
        Vector2 p2 = CGVector2Pool.obtain();
        Vector2 linearVelocity = CGVector2Pool.obtain();

        for (int i = 0; i< pObj.game.model.balls.Count; i++)
        {
            BWCustomBall itemBall = (BWCustomBall)pObj.game.model.balls[i];

            if (itemBall.getIsDestroying())
            {
                continue;
            }

            float distance = pObj.distanceToObj(itemBall);

            if ( distance < radius )
            {
                // With cellSize 40 and radius 100: distance 40 gives factor 1, distance 90 gives
                // 0.5, and distance 20 gives 1.2, so balls closer than one cell get more than full
                // strength.
                float impulseFactor = 1-((distance - BWGameBoxScene.cellSize) / radius);

                p2.Set(itemBall.centerX(), itemBall.centerY());

                // The angle runs from the bomb's centre to the ball's centre, so the resulting
                // vector points away from the bomb.
                float angle = CGGeom.P2DAtan(p1, p2);

                CGGeom.P2DOffsetF(linearImpulse* impulseFactor, angle, out linearVelocity);

                // setLinearVelocity assigns the Rigidbody2D velocity, so the ball's current motion
                // is replaced rather than added to.
                itemBall.setLinearVelocity(linearVelocity.x, linearVelocity.y);

                if (itemBall.getIsDamage())
                {
                    if (!itemBall.getIsDestroying())
                    {
                        // Bombs within range are only detonated, so they go off after their own
                        // 0.5 s delay, which produces chain reactions.
                        if (itemBall.Type == BWBallBomb.typeBallBomb || itemBall.Type == BWBallBombTimer.typeBallBombTimer)
                        {
                             BWBallBomb next = (BWBallBomb)itemBall;

                             next.detonate();
                        } else {
                            // Any other damageable ball is destroyed in this same pass.
                            itemBall.setIsDestroying(true);
                            itemBall.destroyAction();
                        }
                    }
                }
            }
        }

        // The pooled vectors are returned here because the box pass does not use them.
        CGVector2Pool.recycle(linearVelocity);
        CGVector2Pool.recycle(p1);
        CGVector2Pool.recycle(p2);




        for (int i = 0; i < pObj.game.model.boxes.Count; i++)
        {
            BWCustomBox itemBox = (BWCustomBox)pObj.game.model.boxes[i];

            // Boxes whose damage flag is false, such as BWBoxMetal and BWBoxTriangleMetal, are
            // ignored entirely.
            if (!itemBox.getIsDamage())
            {
                continue;
            }

            if (itemBox.getIsDestroying())
            {
                continue;
            }


            float distance = pObj.distanceToObj(itemBox);

            if (distance < radius)
            {
                if (!itemBox.getIsDestroying())
                {
                    if (itemBox.Type == BWBoxBomb.type || itemBox.Type == BWBoxBombTimer.typeObj)
                    {
                        // This cast also holds for timer box bombs, because BWBoxBombTimer derives
                        // from BWBoxBomb.
                        BWBoxBomb next = (BWBoxBomb)itemBox;

                        next.detonate();
                    }
                    else
                    {
                        itemBox.setIsDestroying(true);
                        itemBox.destroyAction();
                    }
                }
            }


        }

    }

    /// <summary>
    /// Measured in cells, and scaled by cellSize at each use.
    /// </summary>
    static float radius = 2.5f;
}
