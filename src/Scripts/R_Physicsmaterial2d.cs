/*
 * Holds the single resource path of DefaultWorld's default physics material.
 */
using UnityEngine;

public class R_Physicsmaterial2d
{
	public R_Physicsmaterial2d(){}
	
	public static string Worlds_DefaultWorld_Materials_DefaultPhysicsMaterial = "Worlds/DefaultWorld/Materials/DefaultPhysicsMaterial";
}
