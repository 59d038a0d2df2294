/*
 * A hidden initializer (type 602) that launches the level's balls into play. On its first active
 * update it finds every starter in model.initializers, deals the balls from model.balls among them
 * in turn, hides those balls and shuffles each starter's queue. After that, each time the shared
 * timer passes shootInterval, a starter launches the last ball in its queue from its own centre in
 * a random direction. When its queue is empty it sets isNeedDestroy and disables itself.
 */
using System;
using UnityEngine;

public class BWBallsStarter : BWCustomObj
{
    public static int type = 602;

    public bool notCheckInPuzzle;

    /// <summary>
    /// Static, so one accumulator is shared by all starters. Each starter's update adds the frame
    /// time to it and each launch subtracts one interval.
    /// </summary>
    private static float acumTime;
    /// <summary>
    /// About 1/6 s between launches.
    /// </summary>
    private static float shootInterval= 0.166666666f;

    private bool initialized;
    private bool enabled = true;
    
    private BWObjList ballsForAction = new BWObjList();

    public BWBallsStarter(Sprite ASprite) : base(ASprite)
    {
        Type = type;

        PrefabPath = R_Prefab.Prefabs_Prefab_Null;
    }

    public override void addToScene(BWGameBoxScene AGame)
    {
        base.addToScene(AGame);

        hideObject();
    }
    
    public override void onUpdate(float pSecondsElapsed)
    {
        base.onUpdate(pSecondsElapsed);

        if (isNeedDestroy || !enabled)
        {
            return;
        }

        // The first starter to reach this point initializes every starter, and sets initialized on
        // each so that none of them repeats this block.
        if (!initialized)
        {
            //инициализация
            BWObjList initializerBallsObj = new BWObjList();

            for (int i = 0; i < game.model.initializers.Count; i++)
            {
                if (game.model.initializers[i].Type == type)
                {
                    BWBallsStarter n = (BWBallsStarter)game.model.initializers[i];

                    initializerBallsObj.Add(n);

                    // Each queue is emptied before dealing, so balls are never queued twice.
                    n.ballsForAction.Clear();
                }
                
            }

            // If no starters are found, initialized stays false and this scan runs again on the
            // next update.
            if (initializerBallsObj.Count > 0)
            {
                BWObjList ballsObj = new BWObjList();
                ballsObj.AddRange(game.model.balls);

                int index = 0;

                // Deals from the last ball to the first. For example, 5 balls and 2 starters give
                // balls 4, 2 and 0 to the first starter and balls 3 and 1 to the second.
                for (int i = ballsObj.Count-1; i >= 0; i--)
                {
                    // Uses the flag of the starter that runs the initialization. Skipped timer
                    // ball bombs are never queued or hidden, and they do not advance the index.
                    if (notCheckInPuzzle && ballsObj[i].Type == BWBallBombTimer.typeBallBombTimer)
                    {
                        continue;
                    }

                    BWBallsStarter next = (BWBallsStarter)initializerBallsObj[index];

                    next.addBall(ballsObj[i]);

                    ballsObj[i].setVisible(false);

                    index++;
                    
                    if (index >= initializerBallsObj.Count)
                    {
                        index = 0;
                    }
                }

                for (int i = 0; i < initializerBallsObj.Count; i++)
                {
                    BWBallsStarter next = (BWBallsStarter)initializerBallsObj[i];

                    next.ballsForAction.Shuffle();

                    next.initialized = true;
                }
            }
            
        }
        else
        {
            acumTime += pSecondsElapsed;

            if (acumTime > shootInterval)
            {
                // Subtracting the interval rather than resetting keeps leftover time, and at most
                // one ball is launched per update.
                acumTime -= shootInterval;

                if (ballsForAction.Count > 0)
                {
                     // Takes the last queued ball so that removal happens at the end of the list.
                     // The cast expects only balls in the queue.
                     BWCustomBall next = (BWCustomBall)ballsForAction[ballsForAction.Count - 1];
                     
                     action(next);

                    //последний отправляем
                    ballsForAction.RemoveAt(ballsForAction.Count - 1);
                }
                
                // Also runs when the queue was empty from the start, so a starter that received no
                // balls ends at its first interval.
                if (ballsForAction.Count == 0) {
                    isNeedDestroy = true;

                    enabled = false;
                }
            }

        }
    }

    private void addBall(BWCustomObj obj) {
        ballsForAction.Add(obj);
    }


    void action(BWCustomBall ball)
    {
        ball.setVisible(true);

        // Two independent random angles: angleOfStart sets the direction of travel, and angleOfEnd
        // only sets the ball's rotation.
        float angleOfStart = (float)(Math.PI * 2 * CGMath.random());
        float angleOfEnd = (float)(Math.PI * 2 * CGMath.random());

        Vector2 position = CGVector2Pool.obtain();

        position.x = centerX();
        position.y = centerY();

        // The starter's centre is passed by ref through game.translateToBox before it is used as
        // the ball's position.
        game.translateToBox(ref position);

        ball.objMain.SetPosition(position.x, position.y);
        ball.objMain.SetRotateRad(angleOfEnd);

        CGVector2Pool.recycle(position);

        ball.onUpdate(0f);

        // Both velocity components come from speed 37.5. For example, angle 0 gives (37.5, 0).
        float speed = 37.5f;

        ball.setLinearVelocity(
            (float)(speed * Math.Cos(angleOfStart)),
            (float)(speed * Math.Sin(angleOfStart))
        );
    }


    public override void SaveTo(JSONNode ANode)
    {
        base.SaveTo(ANode);

        CGJSONHelper.writeBoolean(ANode, "not_check", notCheckInPuzzle);
    }

    public override void LoadFrom(JSONNode ANode)
    {
        base.LoadFrom(ANode);
        // Defaults to false when "not_check" is missing.
        notCheckInPuzzle = CGJSONHelper.readBoolean(ANode, "not_check", false);
    }
}
