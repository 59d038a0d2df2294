/*
 * Draws a static picture of the level's puzzle balls under this object. Each call removes the
 * previous children, then creates every puzzle ball's prefab with its rigidbody and collider
 * removed, its shadow destroyed and its overlay attached to the main sprite. Each piece is placed
 * at the ball's stored x and y and scaled to one cell. The whole preview stays hidden until every
 * piece is built.
 */
using UnityEngine;

public class BWPuzzlePreview : CGMonoBehaviour
{
    public override void onCreate()
    {
        base.onCreate();
    }
    
    public override void onAfterCreate()
    {
        base.onAfterCreate();
    }

    public void updateFromModel(BWModel model, float cellSize)
    {
        clear();
        gameObject.SetVisible(false);
        // Resets any scale left from earlier use before building.
        gameObject.SetScale(1.0f);

        BWObjList balls = model.balls;
        for (int i = 0; i < balls.Count; i++)
        {
            BWCustomBall ball = ((BWCustomBall)balls[i]);
            if(ball.notCheckInPuzzle)
            {
                continue;
            }
            GameObject prefabObj = CGGameObjects.CreatePrefabObject(ball.PrefabPath, this.gameObject);
            prefabObj.name = ball.GetType().ToString();

            GameObject objMain = prefabObj.GetObjWithoutCheck("obj");
            if(objMain != null)
            {
                Destroy(objMain.rigidbody2D);
                Destroy(objMain.collider2D);
                if(ball.spriteMain != null)
                {
                    objMain.SetSprite(ball.spriteMain);
                }

                float cellRatio = BWGameBoxScene.cellSize / objMain.BoundsPhysics().width();

                //установим текстуру для обводки объекта
                GameObject objOverlay = prefabObj.GetObjWithoutCheck("overlay");
                if(objOverlay)
                {
                    // The overlay takes the ball's overlay sprite, is attached to the main sprite
                    // at its origin and loses its anchor component.
                    objOverlay.SetSprite(ball.spriteOverlay);
                    objOverlay.SetOwner(objMain);
                    objOverlay.SetPosition(0, 0);
                    Destroy(objOverlay.GetComp<CGObjectAnchor>());
                }

                GameObject objShadow = prefabObj.GetObjWithoutCheck("shadow");
                if (objShadow)
                {
	                objShadow.Destroy();
                }
	
                // Uses the ball's stored x and y, not its live position on the board.
                objMain.SetPosition(ball.x, ball.y);
                objMain.SetScale(cellRatio);
            }
            else
            {
                // A prefab without an obj child is only moved, not scaled.
                prefabObj.SetPosition(ball.x, ball.y);
            }
        }

        gameObject.SetVisible(true);
    }

    public void clear()
    {
        gameObject.RemoveChildrens();
    }
}
