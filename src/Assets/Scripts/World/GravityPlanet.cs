/*
 * Space-world modifier object, of type 800, that pulls balls toward its centre. addToScene sizes
 * the planet and its atmosphere child from the main object's scale. Each onUpdate measures the
 * atmosphere's width to get the pull radius, then pushes every ball whose edge lies within it
 * toward the centre. The two size factors are written to and read from JSON, with defaults of 3
 * and 1.
 */
using System;
using UnityEngine;

public class BWGravityPlanet : BWCustomObj
{
	private Sprite spriteAtmosphere;
	private GameObject objAtmosphere;
	private float atmosphereSize = 3f;
	private float planetSize = 1;

	public BWGravityPlanet(Sprite ASprite) : base(ASprite)
	{
		Type = 800;
		setIsBonus(true);
		setIsDamage(false);
		PrefabPath = R_Prefab.Worlds_Space_Modifiers_Prefab_gravity_planet;
	}

	public override void addToScene(BWGameBoxScene AGame)
	{
		base.addToScene(AGame);
		objAtmosphere = PrefabObj.GetObj("atmosphere");
		// The atmosphere starts at the planet's original scale and is then multiplied by
		// atmosphereSize, so with the defaults it ends up three times the planet's starting scale.
		objAtmosphere.SetScale(objMain.GetScale());
		objMain.SetScale(objMain.GetScale() * planetSize);
		objAtmosphere.SetScale(objAtmosphere.GetScale() * atmosphereSize);
	}

	public override void onUpdate(float pSecondsElapsed)
	{
		base.onUpdate(pSecondsElapsed);
		CGRect tempRect = CGRectPool.obtain();
		objAtmosphere.BoundsObjNotAlloc(tempRect);
		float limitR = tempRect.width() / 2;
		CGRectPool.recycle(tempRect);
		Vector2 planetLocation = CGVector2Pool.obtain(centerX(), centerY());
		Vector2 vect = CGVector2Pool.obtain();
		float ballR = BWGameBoxScene.cellSize * 0.5f;
		foreach (BWCustomObj ball in game.model.balls)
		{
			vect.Set(ball.centerX(), ball.centerY());
			vect -= planetLocation;
			float distance = vect.magnitude;
			// A ball counts as inside when its edge, half a cellSize from its centre, reaches the
			// atmosphere radius.
			if (distance - ballR <= limitR)
			{
				// The force points toward the planet centre. Dividing by the sum of the absolute
				// components and multiplying by 4 times the distance means an offset of (3,4)
				// becomes (-3,-4) with r = 7, scaled by 20/7 to about (-8.57,-11.43).
				vect.Set(-vect.x, -vect.y);
				float r = Math.Abs(vect.x) + Math.Abs(vect.y);
				vect *= (1f / r) * distance * 4f;
				(ball as BWCustomBall).ApplyForce(vect);
			}
		}
		CGVector2Pool.recycle(vect);
		CGVector2Pool.recycle(planetLocation);
	}

	public void setTextureAtmosphere(Sprite spriteAtmosphere)
	{
		this.spriteAtmosphere = spriteAtmosphere;
	}

	public override void Assign(BWCustomObj src)
	{
		base.Assign(src);
		BWGravityPlanet obj = (BWGravityPlanet)src;
		this.spriteAtmosphere = obj.spriteAtmosphere;
	}

	public override void SaveTo(JSONNode ANode)
	{
		base.SaveTo(ANode);
		ANode.writeFloat("atmoshpereSize", atmosphereSize);
		ANode.writeFloat("planetSize", planetSize);
	}

	public override void LoadFrom(JSONNode ANode)
	{
		base.LoadFrom(ANode);
		atmosphereSize = ANode.readFloat("atmoshpereSize", 3);
		planetSize = ANode.readFloat("planetSize", 1);
	}
}
