/*
 * A box bomb (type 403) that flags itself as destroying after `time` seconds, counting only while
 * BWGameScene.timerEnabled is true, and shows a whole-second countdown that turns red over the
 * last five seconds. Its update has no early return for a destroying box, so after expiry it sets
 * the destroying flag again on each update. `time` defaults to 1 and is stored under "time".
 */
using UnityEngine;
using System;

public class BWBoxBombTimer : BWBoxBomb
{
    public static int typeObj = 403;

    private float secondsElapsed;
    private GameObject textTimer;
    private TextMesh textTimerMesh;
    
    public float time = 1f;
    public BWBoxBombTimer(Sprite ASprite) : base(ASprite)
    {
        Type = typeObj;

        setIsBonus(true);
        setIsDamage(true);
        time = 1f;

        PrefabPath = R_Prefab.Worlds_DefaultWorld_Boxes_Prefab_box_bomb_timer;
    }

    public override void addToScene(BWGameBoxScene AGame)
    {
        base.addToScene(AGame);

         textTimer  = PrefabObj.GetObj("textTimer");
         textTimerMesh = textTimer.GetComp<TextMesh>();

        if (textTimer != null) {
            textTimer.SetScale(scaleObj);
        }

        // Updating with zero elapsed time shows the starting countdown at once.
        onUpdate(0);
    }

    public override void onUpdate(float pSecondsElapsed)
    {
        base.onUpdate(pSecondsElapsed);

        if (BWGameScene.timerEnabled)
        {
             secondsElapsed += pSecondsElapsed;
        }

        if (secondsElapsed >= time)
        {
            setIsDestroying(true);

            if (textTimer != null)
            {
                 textTimer.SetVisible(false);
            }
        }

        if (textTimer != null && textTimer.isVisible())
        {
            // Rounds up: 0.4 s left shows 1.
            int r = (int)Math.Ceiling(time-secondsElapsed);

            textTimer.SetText(r.ToString());

            // With 1 s left, e is 0.2 and the colour is (1, 0.2, 0.2).
            float e = Math.Min(1f, (time - secondsElapsed) / 5f);

            textTimerMesh.color = new Color(1, e, e);
        }
    }

    public override void SaveTo(JSONNode ANode)
    {
        base.SaveTo(ANode);
        CGJSONHelper.writeFloat(ANode, "time", time);
    }

    public override void LoadFrom(JSONNode ANode)
    {
        base.LoadFrom(ANode);
        time = CGJSONHelper.readFloat(ANode, "time",1f);
    }
}
