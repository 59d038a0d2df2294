/*
 * Defines folder prefixes of the resource tree as public static strings, each ending in a slash so
 * a file name can be appended directly. The other path classes hold full asset paths under these
 * same folders, so R_Paths.Worlds_Forest_Background + "Animation_Flower" gives the same string as
 * R_Anim.Worlds_Forest_Background_Animation_Flower.
 */
using UnityEngine;

public class R_Paths
{
	/// <summary>
	/// Only static members; no instance is needed.
	/// </summary>
	public R_Paths(){}
	
	/// <summary>
	/// Each nested folder repeats its parent's prefix in full instead of building on the parent
	/// field, so renaming a folder means editing every field below it as well.
	/// </summary>
	public static string Prefabs = "Prefabs/";
	public static string Screens = "Screens/";
	public static string Screens_Game = "Screens/Game/";
	public static string Screens_Game_Help = "Screens/Game/Help/";
	public static string Screens_Menu = "Screens/Menu/";
	public static string Screens_Menu_Levels = "Screens/Menu/Levels/";
	public static string Screens_Menu_Worlds = "Screens/Menu/Worlds/";
	public static string Strings = "Strings/";
	public static string Worlds = "Worlds/";
	/// <summary>
	/// DefaultWorld has Balls, Boxes, Effects, Initializers, Materials and Modifiers folders but no
	/// Background or Levels folder.
	/// </summary>
	public static string Worlds_DefaultWorld = "Worlds/DefaultWorld/";
	public static string Worlds_DefaultWorld_Balls = "Worlds/DefaultWorld/Balls/";
	public static string Worlds_DefaultWorld_Boxes = "Worlds/DefaultWorld/Boxes/";
	public static string Worlds_DefaultWorld_Effects = "Worlds/DefaultWorld/Effects/";
	public static string Worlds_DefaultWorld_Initializers = "Worlds/DefaultWorld/Initializers/";
	public static string Worlds_DefaultWorld_Materials = "Worlds/DefaultWorld/Materials/";
	public static string Worlds_DefaultWorld_Modifiers = "Worlds/DefaultWorld/Modifiers/";
	/// <summary>
	/// Each themed world from Forest to Water has Background, Balls, Boxes, Effects and Levels
	/// folders.
	/// </summary>
	public static string Worlds_Forest = "Worlds/Forest/";
	public static string Worlds_Forest_Background = "Worlds/Forest/Background/";
	public static string Worlds_Forest_Balls = "Worlds/Forest/Balls/";
	public static string Worlds_Forest_Boxes = "Worlds/Forest/Boxes/";
	public static string Worlds_Forest_Effects = "Worlds/Forest/Effects/";
	public static string Worlds_Forest_Levels = "Worlds/Forest/Levels/";
	public static string Worlds_Ice = "Worlds/Ice/";
	public static string Worlds_Ice_Background = "Worlds/Ice/Background/";
	public static string Worlds_Ice_Balls = "Worlds/Ice/Balls/";
	public static string Worlds_Ice_Boxes = "Worlds/Ice/Boxes/";
	public static string Worlds_Ice_Effects = "Worlds/Ice/Effects/";
	public static string Worlds_Ice_Levels = "Worlds/Ice/Levels/";
	public static string Worlds_Metal = "Worlds/Metal/";
	public static string Worlds_Metal_Background = "Worlds/Metal/Background/";
	public static string Worlds_Metal_Balls = "Worlds/Metal/Balls/";
	public static string Worlds_Metal_Boxes = "Worlds/Metal/Boxes/";
	public static string Worlds_Metal_Effects = "Worlds/Metal/Effects/";
	public static string Worlds_Metal_Levels = "Worlds/Metal/Levels/";
	public static string Worlds_Sky = "Worlds/Sky/";
	public static string Worlds_Sky_Background = "Worlds/Sky/Background/";
	public static string Worlds_Sky_Balls = "Worlds/Sky/Balls/";
	public static string Worlds_Sky_Boxes = "Worlds/Sky/Boxes/";
	public static string Worlds_Sky_Effects = "Worlds/Sky/Effects/";
	public static string Worlds_Sky_Levels = "Worlds/Sky/Levels/";
	public static string Worlds_Space = "Worlds/Space/";
	public static string Worlds_Space_Background = "Worlds/Space/Background/";
	public static string Worlds_Space_Balls = "Worlds/Space/Balls/";
	public static string Worlds_Space_Boxes = "Worlds/Space/Boxes/";
	public static string Worlds_Space_Effects = "Worlds/Space/Effects/";
	public static string Worlds_Space_Levels = "Worlds/Space/Levels/";
	/// <summary>
	/// Space is the only themed world with its own Modifiers folder.
	/// </summary>
	public static string Worlds_Space_Modifiers = "Worlds/Space/Modifiers/";
	public static string Worlds_Water = "Worlds/Water/";
	public static string Worlds_Water_Background = "Worlds/Water/Background/";
	public static string Worlds_Water_Balls = "Worlds/Water/Balls/";
	public static string Worlds_Water_Boxes = "Worlds/Water/Boxes/";
	public static string Worlds_Water_Effects = "Worlds/Water/Effects/";
	public static string Worlds_Water_Levels = "Worlds/Water/Levels/";
}
