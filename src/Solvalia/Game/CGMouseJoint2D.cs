/*
 * Pulls a Rigidbody2D toward a target each physics step by setting its velocity to the local-space
 * offset times Power, capped in length at MaxForce.
 */
using UnityEngine;

public class CGMouseJoint2D : CGMonoBehaviour 
{
	private Vector2 TargetPos = new Vector2();
	
	private float MaxForce = 300.0f;
	private float Power = 30.0f;
	
	public void SetTargetPos(float x,float y)
	{
		TargetPos.x = x;
		TargetPos.y = y;
	}
	
	public void SetMaxForce(float AForce)
	{
		MaxForce = AForce;
	}
	
	public void SetPower(float APower)
	{
        Power = APower;
	}

	public override void onFixedUpdate ()
	{
		base.onFixedUpdate();
		Vector2 pos = CGVector2Pool.obtain(transform.localPosition.x,transform.localPosition.y);
		pos = TargetPos - pos;
		pos *= Power;
		
		// Offset (20,0) times 30 is 600, cut to length 300.
		if(pos.magnitude > MaxForce)
		{
			pos = pos.normalized * MaxForce;
		}
		if (this.rigidbody2D != null) 
		{
			this.rigidbody2D.velocity = pos;
		}
		
        CGVector2Pool.recycle (pos);
	}
}
