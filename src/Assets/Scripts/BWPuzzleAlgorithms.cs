/*
 * Detects when the player has rebuilt the level's ball pattern anywhere on the board. LoadLevel
 * records the pattern from the model as loaded: a root ball, the one nearest the center of the
 * puzzle balls' bounding box, then each other ball's type and offset from that root. equalsModel
 * limits checks to five a second. Each check tries every visible ball as root, matches the rest by
 * type and by offset within a quarter cell, and on success pins the matched balls in place and
 * tags them -111. init and updateParams must run before checking, since they set the ball list and
 * tolerance kept in shared static state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BWPuzzleAlgorithms
{
    /// <summary>
    /// One pattern entry: a ball type and its offset from the root; entry 0 is the root itself with
    /// offset 0,0.
    /// </summary>
    class CacheObject
    {
        public float dx = 0;
        public float dy = 0;
        public int type = -1;
    }

    private static List<CacheObject> cache = new List<CacheObject>();
    /// <summary>
    /// Filled during a check with the balls matched to each entry, then used to snap them into
    /// place.
    /// </summary>
    private static Dictionary<BWCustomBall, CacheObject> schemeObjs = new Dictionary<BWCustomBall, CacheObject>();

    private static BWObjList balls;
    private static BWGameBoxScene game;

    public static void init(BWGameBoxScene gameScene)
    {
        game = gameScene;
        balls = game.model.balls;
    }

    static float cellSize;
    static float delta;
    public static void updateParams()
    {
        cellSize = BWGameBoxScene.cellSize;
        // Match tolerance on each axis, a quarter of a cell.
        delta = cellSize / 4;
    }
    
    public static void LoadLevel(BWModel model)
    {
        cache.Clear();

        //складываем все валидные шарики в список
        BWObjList tempBalls = ObjListPool.obtain();
        for (int i = 0; i < model.balls.Count; i++)
        {
            BWCustomBall ball = ((BWCustomBall)model.balls[i]);
            // Balls flagged notCheckInPuzzle are not part of the pattern.
            if(ball.notCheckInPuzzle)
            {
                continue;
            }
            tempBalls.Add(ball);
        }
        //если есть шарики
        if (tempBalls.Count > 0)
        {
            BWCustomBall ball = (BWCustomBall)tempBalls[0];
            Vector2 leftTop = new Vector2(ball.centerX(), ball.centerY());
            Vector2 rightBottom = new Vector2(leftTop.x, leftTop.y);
            // Collects the min and max of the centers; their midpoint is the point the root is
            // chosen by.
            for (int i = 1; i < tempBalls.Count; i++)
            {
                ball = (BWCustomBall)tempBalls[i];
                leftTop.x = Math.Min(leftTop.x, ball.centerX());
                leftTop.y = Math.Min(leftTop.y, ball.centerY());

                rightBottom.x = Math.Max(rightBottom.x, ball.centerX());
                rightBottom.y = Math.Max(rightBottom.y, ball.centerY());
            }
            Vector2 center = new Vector2((leftTop.x + rightBottom.x) / 2.0f, (leftTop.y + rightBottom.y) / 2.0f);

            //получаем "стартовый шарик" - самый ближний к центру квадрата, в котором наши шарики
            BWCustomBall startBall = ((BWCustomBall)tempBalls[0]);
            // Starting at MaxValue lets the first ball always win at first; on equal distances the
            // earlier ball is kept.
            float distance = float.MaxValue;
            for (int i = 0; i < tempBalls.Count; i++)
            {
                ball = (BWCustomBall)tempBalls[i];
                float newDistance = CGGeom.P2DDistance(ball.centerX(), ball.centerY(), center.x, center.y);
                if (newDistance < distance)
                {
                    distance = newDistance;
                    startBall = ball;
                }
            }
            //удаляем его из списка шариков
            tempBalls.Remove(startBall);

            //записываем начальный объект в кэш
            CacheObject cacheObject = new CacheObject();
            cacheObject.type = startBall.Type;

            cache.Add(cacheObject);

            for (int i = 0; i < tempBalls.Count; i++)
            {
                ball = (BWCustomBall)tempBalls[i];
                cacheObject = new CacheObject();
                // Offsets are relative to the root, so the pattern can match anywhere; e.g. root
                // at (2,2) and a ball at (3,2) store dx 1, dy 0.
                cacheObject.dx = ball.centerX() - startBall.centerX();
                cacheObject.dy = ball.centerY() - startBall.centerY();
                cacheObject.type = ball.Type;

                cache.Add(cacheObject);
            }
        }
        ObjListPool.recycle(tempBalls);
    }

    static float checkInSecond = 5.0f;
    static float acummulateTime = 0;
    public static bool equalsModel(float pSecondsElapsed)
    {
        acummulateTime += pSecondsElapsed;
        // At five checks a second the period is 0.2 s; e.g. 0.25 s accumulated runs a check and
        // keeps 0.05. Subtracting instead of zeroing keeps the leftover, so after one long frame
        // the following calls check again until the backlog drops below 0.2.
        if (acummulateTime >= 1.0f / checkInSecond)
        {
            acummulateTime -= 1.0f / checkInSecond;
            return equalsModelCheck();
        }
        return false;
    }

    private static bool equalsModelCheck()
    {
        // No pattern was recorded, so nothing can match.
        if(cache.Count == 0)
        {
            return false;
        }

        //формируем список видимых шариков
        BWObjList tempBalls = ObjListPool.obtain();
        for (int i = 0; i < balls.Count; i++)
        {
            // Only visible balls take part. Extra visible balls that fit no entry do not block a
            // match, because every entry needs a ball but not every ball needs an entry.
            if (balls[i].isVisible())
            {
                tempBalls.Add(balls[i]);
            }
        }
        BWObjList tempRemBalls = ObjListPool.obtain();
        //для всех видимых шариков проверяем схему
        for (int i = 0; i < tempBalls.Count; i++)
        {
            //фиксируем шарик как "корень" схемы
            tempRemBalls.Clear();
            tempRemBalls.AddRange(tempBalls);

            BWCustomBall startBall = (BWCustomBall)tempRemBalls[i];
            // The copy keeps tempBalls' order, so index i removes the root candidate itself.
            tempRemBalls.RemoveAt(i);

            //обнуляем список подходящих предметов под схему расположения
            schemeObjs.Clear();
            //если типы не совпали, то уже в таком случае это будет точно следующий шарик
            if(startBall.Type == cache[0].type)
            {
                bool result = true;
                
                //добавляем корневой объект схемы
                schemeObjs.Add(startBall, cache[0]);

                //для каждого следующего объекта схемы проверяем наличие
                for (int j = 1; j < cache.Count; j++)
                {
                    // Takes the first remaining ball that fits and removes it so it cannot fill
                    // two entries; if a later entry then fails, other assignments are not tried.
                    BWCustomBall comparableBall = findObj(tempRemBalls, startBall, cache[j]);
                    if(comparableBall == null)
                    {
                        result = false;
                        break;
                    }
                    //если нашли, то закешируем шарик
                    schemeObjs.Add(comparableBall, cache[j]);
                    //и из временного списка удалим
                    tempRemBalls.Remove(comparableBall);
                }

                if (result)
                {
                    Vector2 ballPos = CGVector2Pool.obtain(startBall.centerX(), startBall.centerY());
                    
                    Vector2 tempPos = CGVector2Pool.obtain();
                    foreach (BWCustomBall ball in schemeObjs.Keys)
                    {
                        CacheObject scheme = schemeObjs[ball];
                        if(ball != null)
                        {
	                        // Snaps each matched ball to the exact recorded offset from the root's
	                        // current center, removing the up-to-quarter-cell error.
	                        tempPos.x = ballPos.x + scheme.dx;
	                        tempPos.y = ballPos.y + scheme.dy;
	                        //установим позицию
                            if(ball.objMain != null && ball.objMain.rigidbody2D != null)
                            {
                                // Stops dragging and freezes the body so physics cannot move the
                                // ball out of the finished pattern.
                                ball.DestroyDragObject();
                                ball.objMain.rigidbody2D.isKinematic = true;
                                ball.objMain.rigidbody2D.velocity = Vector2.zero;
                                ball.objMain.rigidbody2D.simulated = false;
                            }

	                        ball.setBodyPosition(tempPos);
                        }

                        //фиксируем, что шарик включен в состав готовых
                        //разрушать его пока нельзя
                        ball.tag = -111;
                    }
                    CGVector2Pool.recycle(ballPos);
                    CGVector2Pool.recycle(tempPos);

                    // The pooled lists are returned on the success path as well before leaving.
                    ObjListPool.recycle(tempRemBalls);
                    ObjListPool.recycle(tempBalls);
                    return true;
                }
            }
        }

        ObjListPool.recycle(tempRemBalls);
        ObjListPool.recycle(tempBalls);
        return false;
    }

    /// <summary>
    /// найдет подходящий объект (тип и смещение от стартового)
    /// </summary>
    private static BWCustomBall findObj(BWObjList list, BWCustomBall startBall, CacheObject cacheObject)
    {
        for (int i = 0; i < list.Count; i++)
        {
            BWCustomBall comparableBall = ((BWCustomBall)list[i]);
            //если типы отличаются, то вероятно не то искомое
            if (cacheObject.type != comparableBall.Type)
            {
                continue;
            }

            float dx = comparableBall.centerX() - startBall.centerX();
            float dy = comparableBall.centerY() - startBall.centerY();
            // The window is a square, ±delta on each axis; e.g. cell size 1 gives delta 0.25, so
            // an expected offset of (1,0) accepts a ball at (1.2,0.1) from the root.
            if (Math.Abs(dx - cacheObject.dx) <= delta && Math.Abs(dy - cacheObject.dy) <= delta)
            {
                return comparableBall;
            }
        }
        return null;
    }
}
