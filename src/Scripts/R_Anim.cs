/*
 * Gathers resource paths of background animation assets for the Forest, Metal and Space worlds as
 * public static strings, so code can name a path by field instead of retyping the literal. Each
 * field name is its path with every slash turned into an underscore. Nothing here loads an asset;
 * the class only holds values.
 */
using UnityEngine;

public class R_Anim
{
	/// <summary>
	/// All members are static, so an instance carries no state and is not needed to read a path.
	/// </summary>
	public R_Anim(){}
	
	/// <summary>
	/// Fields are static but neither const nor readonly, so an assignment anywhere changes the path
	/// every reader sees afterwards.
	/// </summary>
	public static string Worlds_Forest_Background_Animation_Flower = "Worlds/Forest/Background/Animation_Flower";
	/// <summary>
	/// The name cannot be turned back into the path by swapping underscores for slashes: in
	/// Animation_Papor_left the underscores belong to the asset name itself, not to folder
	/// separators.
	/// </summary>
	public static string Worlds_Forest_Background_Animation_Papor_left = "Worlds/Forest/Background/Animation_Papor_left";
	public static string Worlds_Forest_Background_Animation_Papor_right = "Worlds/Forest/Background/Animation_Papor_right";
	public static string Worlds_Metal_Background_Animation_item01 = "Worlds/Metal/Background/Animation_item01";
	public static string Worlds_Metal_Background_Animation_item02 = "Worlds/Metal/Background/Animation_item02";
	public static string Worlds_Metal_Background_Animation_item03 = "Worlds/Metal/Background/Animation_item03";
	public static string Worlds_Metal_Background_Animation_item04 = "Worlds/Metal/Background/Animation_item04";
	public static string Worlds_Metal_Background_Animation_item05 = "Worlds/Metal/Background/Animation_item05";
	public static string Worlds_Metal_Background_Animation_item06 = "Worlds/Metal/Background/Animation_item06";
	public static string Worlds_Space_Background_Animation_black_hole01 = "Worlds/Space/Background/Animation_black_hole01";
	public static string Worlds_Space_Background_Animation_black_hole02 = "Worlds/Space/Background/Animation_black_hole02";
	public static string Worlds_Space_Background_Animation_black_hole03 = "Worlds/Space/Background/Animation_black_hole03";
	public static string Worlds_Space_Background_Animation_black_planet01 = "Worlds/Space/Background/Animation_black_planet01";
	public static string Worlds_Space_Background_Animation_black_planet02 = "Worlds/Space/Background/Animation_black_planet02";
	public static string Worlds_Space_Background_Animation_NLO = "Worlds/Space/Background/Animation_NLO";
	public static string Worlds_Space_Background_Animation_SpaceMan = "Worlds/Space/Background/Animation_SpaceMan";
}
