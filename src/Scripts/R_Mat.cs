/*
 * Lists resource paths of material assets as public static strings, grouped by world and then by
 * Background or Effects folder, each named after its path with slashes turned into underscores.
 * DefaultWorld and Metal have only Effects entries, and only DefaultWorld names a bomb particle
 * material.
 */
using UnityEngine;

public class R_Mat
{
	/// <summary>
	/// No instance state; every member is reached through the type name.
	/// </summary>
	public R_Mat(){}
	
	public static string Worlds_DefaultWorld_Effects_Material_particle_destroy_bomb = "Worlds/DefaultWorld/Effects/Material_particle_destroy_bomb";
	/// <summary>
	/// Forest background numbering starts at item05 and runs to item08; names must match the asset
	/// files exactly, so the numbers cannot be shifted to close the gap.
	/// </summary>
	public static string Worlds_Forest_Background_Material_item05 = "Worlds/Forest/Background/Material_item05";
	public static string Worlds_Forest_Background_Material_item06 = "Worlds/Forest/Background/Material_item06";
	public static string Worlds_Forest_Background_Material_item07 = "Worlds/Forest/Background/Material_item07";
	public static string Worlds_Forest_Background_Material_item08 = "Worlds/Forest/Background/Material_item08";
	/// <summary>
	/// Six worlds each have a Material_particle_destroy under Effects with the same file name, so
	/// only the world folder in the path tells them apart.
	/// </summary>
	public static string Worlds_Forest_Effects_Material_particle_destroy = "Worlds/Forest/Effects/Material_particle_destroy";
	/// <summary>
	/// Ice numbers its items without zero padding (item1), unlike Water and Space (item01), so code
	/// that builds names from numbers must follow each world's own pattern.
	/// </summary>
	public static string Worlds_Ice_Background_Material_item1 = "Worlds/Ice/Background/Material_item1";
	public static string Worlds_Ice_Background_Material_item2 = "Worlds/Ice/Background/Material_item2";
	public static string Worlds_Ice_Background_Material_item3 = "Worlds/Ice/Background/Material_item3";
	public static string Worlds_Ice_Background_Material_item4 = "Worlds/Ice/Background/Material_item4";
	public static string Worlds_Ice_Effects_Material_particle_destroy = "Worlds/Ice/Effects/Material_particle_destroy";
	public static string Worlds_Metal_Effects_Material_particle_destroy = "Worlds/Metal/Effects/Material_particle_destroy";
	public static string Worlds_Sky_Background_Material_ballon01 = "Worlds/Sky/Background/Material_ballon01";
	public static string Worlds_Sky_Background_Material_ballon02 = "Worlds/Sky/Background/Material_ballon02";
	public static string Worlds_Sky_Background_Material_ballon03 = "Worlds/Sky/Background/Material_ballon03";
	public static string Worlds_Sky_Background_Material_cloud01 = "Worlds/Sky/Background/Material_cloud01";
	public static string Worlds_Sky_Background_Material_cloud02 = "Worlds/Sky/Background/Material_cloud02";
	public static string Worlds_Sky_Effects_Material_particle_destroy = "Worlds/Sky/Effects/Material_particle_destroy";
	/// <summary>
	/// Space lists only item01 and item05 under Background.
	/// </summary>
	public static string Worlds_Space_Background_Material_item01 = "Worlds/Space/Background/Material_item01";
	public static string Worlds_Space_Background_Material_item05 = "Worlds/Space/Background/Material_item05";
	public static string Worlds_Space_Effects_Material_particle_destroy = "Worlds/Space/Effects/Material_particle_destroy";
	public static string Worlds_Water_Background_Material_item01 = "Worlds/Water/Background/Material_item01";
	public static string Worlds_Water_Background_Material_item02 = "Worlds/Water/Background/Material_item02";
	public static string Worlds_Water_Background_Material_item03 = "Worlds/Water/Background/Material_item03";
	public static string Worlds_Water_Background_Material_item04 = "Worlds/Water/Background/Material_item04";
	public static string Worlds_Water_Background_Material_item06 = "Worlds/Water/Background/Material_item06";
	public static string Worlds_Water_Effects_Material_particle_destroy = "Worlds/Water/Effects/Material_particle_destroy";
}
