/*
 * Lets the player drag an object with one touch. On press, an object with a Rigidbody2D gets a
 * CGMouseJoint2D that pulls it toward the touch point in the parent's local space, while one
 * without a rigidbody is moved directly. Each physics step recomputes the joint's target and force
 * cap, and the joint is destroyed once the touch ends.
 */
using UnityEngine;
using System;

[AddComponentMenu("SolvaliaGames/Game/DragObject")]
public class CGDragObject : CGMonoBehaviour 
{
	private CGMouseJoint2D mouseJoint;
		
	/// <summary>
	/// Current 2D collision count, kept at zero or above; any contact lowers the joint force cap.
	/// </summary>
	private int collisionCount = 0;
	
	private Vector2 targetPos = new Vector2();
	private Vector2 curObjPos = new Vector2();
	private Vector2 oldObjPos = new Vector2();
	
	private float maxJointDistance = 3.0f;
	private float minJointDistance = 0.0f;
	
	private float jointDistance;
	/// <summary>
	/// Clamped distance as a fraction of the min-to-max range.
	/// </summary>
	private float distanceKoef;

	public override void onCreate ()
	{
		base.onCreate ();
	}

	public override void OnDestroyThis ()
	{
		base.OnDestroyThis ();
		mouseJoint = null;
	}
	
	#region MouseEvents
	public void OnMouseDown()
	{
        // A press with more than one touch adds no joint.
        if (Input.touchCount > 1)
        {
            return;
        }
		if(this.rigidbody2D != null && mouseJoint == null)
		{
			mouseJoint = gameObject.AddComponent<CGMouseJoint2D>();
		}

		OnMouseDrag();		
	}
	
	public new void OnMouseDrag()
	{
		Vector3 pos;

        Vector2 screenPos = Input.GetTouch(0).position;
        pos = new Vector3(screenPos.x, screenPos.y);

		pos = Camera.main.ScreenToWorldPoint(pos);
		
		// Parent local space matches the localPosition the joint pulls from; a parent transform is
		// required.
		pos = gameObject.transform.parent.worldToLocalMatrix.MultiplyPoint(pos);
		
		Vector2 pos2 = CGVector2Pool.obtain(pos.x,pos.y);
		
		if(mouseJoint != null)
		{
			updateJointParams(pos2);
		}
		else
		{
			if(rigidbody2D == null)
			{
				gameObject.SetPosition(pos2.x, pos2.y);
			}
		}
        
        CGVector2Pool.recycle (pos2);
	}
	
	public void OnMouseUp()
	{
		if(mouseJoint != null)
		{
            Destroy(this.mouseJoint);
            this.mouseJoint = null;
		}
	}
	#endregion
	
	public override void onUpdate ()
	{
		base.onUpdate ();
		
		if(mouseJoint != null)
		{
            // Releases when no touches remain, or, with several, when the first one ends or is
            // cancelled.
            if (Input.touchCount < 1)
            {
                OnMouseUp();
            }
            else if(Input.touchCount > 1)
            {
                if(Input.GetTouch(0).phase == TouchPhase.Canceled 
                   || Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    OnMouseUp();
                }
            }
		}
	}
	
	private void OnCollisionEnter2D(Collision2D coll)
	{
		collisionCount ++;
		updateJointParams();
	}
	
	private void OnCollisionExit2D(Collision2D coll)
	{
		collisionCount = Math.Max(0, collisionCount-1);
	}
	
	private bool contactsExist()
	{
		return collisionCount > 0;
	}

	public override void onFixedUpdate ()
	{
		base.onFixedUpdate ();
		
		// Recomputes from the stored target every step, since the body moves while the touch may
		// not.
		updateJointParams();
	}
	////////////////////////////////
	public void SetMaxJointDistance(float AValue)
	{
		maxJointDistance = AValue;
	}

	private float getVal(float perc,float a,float b)
	{
		return a + (b - a) * perc;
	}
	
	public void updateJointParams(Vector2 pTargetPos)
	{
		if(mouseJoint == null)
		{
			return;
		}
	
		Vector2 pos = CGVector2Pool.obtain(transform.localPosition.x,transform.localPosition.y);

		targetPos.Set(pTargetPos.x,pTargetPos.y);
		
		mouseJoint.SetTargetPos(pTargetPos.x,pTargetPos.y);
		
		oldObjPos.Set(curObjPos.x,curObjPos.y);
		curObjPos.Set(pos.x,pos.y);
	    jointDistance = CGGeom.P2DDistance(pos, pTargetPos);
		// With range 0..3, distance 4.5 clamps to 3 (koef 1, contact cap 30) and 1.5 gives koef
		// 0.5, cap 15.
		jointDistance = Math.Max(minJointDistance, Math.Min(maxJointDistance, jointDistance));
		distanceKoef = jointDistance / (maxJointDistance - minJointDistance);
		
		if(contactsExist())
		{
            mouseJoint.SetMaxForce(getVal(distanceKoef,0.0f,30.0f));
		}
		else
		{
			// Without contacts the cap is 300.
			mouseJoint.SetMaxForce(300.0f);
		}
		
		CGVector2Pool.recycle (pos);
	}
	
	public void updateJointParams()
	{
		updateJointParams(targetPos);
	}
}
