/*
 * Plays the finish once the pattern is made. startAnimate sets all boxes, statics and untagged
 * balls destroying at once, keeps the balls tagged -111 and starts a full turn on each. After a
 * 1.5 s wait, onUpdate destroys one random kept ball per interval, with intervals that shrink and
 * add up to animateTime. When no kept balls remain and the model's ball list is empty, it calls
 * gameFinish once; reset clears the state for another run.
 */
using System;
using UnityEngine;

public class BWPuzzleFinishAnimator
{
    private BWGameBoxScene gameBoxScene;
    
    public BWPuzzleFinishAnimator(BWGameBoxScene pGameBoxScene)
    {
        gameBoxScene = pGameBoxScene;
    }

    private BWObjList balls = new BWObjList();
    private float animateTime = 5;
    private float koefShozhdeniyaProgresii = 10;
    
    private float delayTime = 1.5f;
    private bool animationStarted = false;
    private bool animationFinished = false;
    private float acummulateTime = 0;
    
    private float koefProgresii;
    private float mnozh;
    private bool startingDestr = false;

    public void startAnimate()
    {
        if(animationStarted)
        {
            return;
        }
        animationStarted = true;
        gameBoxScene.model.boxes.setIsDestroying();
        gameBoxScene.model.statics.setIsDestroying();

        for (int i = 0; i < gameBoxScene.model.balls.Count; i++)
        {
            BWCustomBall ball = gameBoxScene.model.balls[i] as BWCustomBall;
            if(ball.tag != -111)
            {
                ball.setIsDestroying(true);
		        continue;
            }
            
            balls.Add(ball);
            ball.onDestroyAction();

            ball.objMain.AddComponent<BWRotateObject360>();
        }
        
        // 0.15 s per ball, never under 1 s.
        animateTime = Math.Max(balls.Count * 0.15f, 1);

        // The ratio k = 10^(1/n) makes the first interval 10/k times the last. E.g. n = 4:
        // animateTime 1, k ≈ 1.778, the sum of k..k^4 ≈ 20.56 and mnozh ≈ 0.0486, giving intervals
        // ≈ 0.49, 0.27, 0.15 and 0.09 that add up to 1. With no kept balls these values are
        // infinite but never read.
        koefProgresii = (float)Math.Pow(koefShozhdeniyaProgresii, 1.0f / balls.Count);
        float sum = 0;
        for (int i = balls.Count; i > 0; i--)
	    {
            sum += (float)Math.Pow(koefProgresii, i);
	    }
        mnozh = animateTime / sum;
    }

    private float getInterval(int index)
    {
        // Indexed by the count still left, so the gap shrinks as balls are removed.
        return (float)(Math.Pow(koefProgresii, index) * mnozh);
    }

    private void endAnimate()
    {
        animationFinished = true;
        gameBoxScene.gameScene.gameFinish();
    }

    public bool isAnimationStarted()
    {
        return animationStarted;
    }

    public bool isAnimationFinished()
    {
        return animationFinished;
    }

    public void onUpdate(float pSecondsElapsed)
    {
        if(!isAnimationStarted())
        {
            return;
        }
        if(isAnimationFinished())
        {
            return;
        }

        acummulateTime += pSecondsElapsed;

        if (!startingDestr && acummulateTime > delayTime)
        {
            startingDestr = true;
            // Restarts the clock so the first interval counts from the end of the delay.
            acummulateTime = 0;
        }

        if (startingDestr)
        {
            if (balls.Count > 0)
            {
                float interval = getInterval(balls.Count);
                if (acummulateTime >= interval)
                {
                    // Subtracts instead of zeroing so a long frame's surplus counts toward the
                    // next interval.
                    acummulateTime -= interval;
                    System.Random rnd = CGRandomPool.obtain();
                    BWCustomObj ball = balls[rnd.Next(balls.Count)];
                    ball.setIsDestroying(true);
                    balls.Remove(ball);
                    CGRandomPool.recycle(rnd);
                }
            }
            else if (gameBoxScene.model.balls.Count == 0)
            {
                endAnimate();
            }
        }
    }

    public void reset()
    {
        animationStarted = false;
        animationFinished = false;
        startingDestr = false;
        acummulateTime = 0;
        balls.Clear();
    }
}
