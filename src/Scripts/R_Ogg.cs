/*
 * Holds resource paths of sound and music assets as public static strings: one button click sound
 * for screens, shared level start and end sounds plus bomb destruction sounds under DefaultWorld,
 * and for each of six themed worlds a ball destruction sound, a box destruction sound and one
 * music track.
 */
using UnityEngine;

public class R_Ogg
{
	/// <summary>
	/// Only static members; no instance is needed to read a path.
	/// </summary>
	public R_Ogg(){}
	
	/// <summary>
	/// The one entry outside Worlds, stored directly in the Screens folder.
	/// </summary>
	public static string Screens_Sound_button_click = "Screens/Sound_button_click";
	/// <summary>
	/// Bomb variants exist only under DefaultWorld; the themed worlds hold plain destroy_ball and
	/// destroy_box sounds.
	/// </summary>
	public static string Worlds_DefaultWorld_Effects_Sound_destroy_ball_bomb = "Worlds/DefaultWorld/Effects/Sound_destroy_ball_bomb";
	public static string Worlds_DefaultWorld_Effects_Sound_destroy_box_bomb = "Worlds/DefaultWorld/Effects/Sound_destroy_box_bomb";
	public static string Worlds_DefaultWorld_Sound_level_end = "Worlds/DefaultWorld/Sound_level_end";
	public static string Worlds_DefaultWorld_Sound_level_start = "Worlds/DefaultWorld/Sound_level_start";
	public static string Worlds_Forest_Effects_Sound_destroy_ball = "Worlds/Forest/Effects/Sound_destroy_ball";
	public static string Worlds_Forest_Effects_Sound_destroy_box = "Worlds/Forest/Effects/Sound_destroy_box";
	/// <summary>
	/// Music entries sit in the world folder itself rather than in Effects, and are named Music_
	/// followed by the track title.
	/// </summary>
	public static string Worlds_Forest_Music_not_in_kansas_anymore = "Worlds/Forest/Music_not_in_kansas_anymore";
	public static string Worlds_Ice_Effects_Sound_destroy_ball = "Worlds/Ice/Effects/Sound_destroy_ball";
	public static string Worlds_Ice_Effects_Sound_destroy_box = "Worlds/Ice/Effects/Sound_destroy_box";
	public static string Worlds_Ice_Music_minimal = "Worlds/Ice/Music_minimal";
	public static string Worlds_Metal_Effects_Sound_destroy_ball = "Worlds/Metal/Effects/Sound_destroy_ball";
	public static string Worlds_Metal_Effects_Sound_destroy_box = "Worlds/Metal/Effects/Sound_destroy_box";
	public static string Worlds_Metal_Music_marching_band_fun = "Worlds/Metal/Music_marching_band_fun";
	public static string Worlds_Sky_Effects_Sound_destroy_ball = "Worlds/Sky/Effects/Sound_destroy_ball";
	public static string Worlds_Sky_Effects_Sound_destroy_box = "Worlds/Sky/Effects/Sound_destroy_box";
	public static string Worlds_Sky_Music_in_the_moment_of_inspiration = "Worlds/Sky/Music_in_the_moment_of_inspiration";
	public static string Worlds_Space_Effects_Sound_destroy_ball = "Worlds/Space/Effects/Sound_destroy_ball";
	public static string Worlds_Space_Effects_Sound_destroy_box = "Worlds/Space/Effects/Sound_destroy_box";
	public static string Worlds_Space_Music_dream_sonata = "Worlds/Space/Music_dream_sonata";
	public static string Worlds_Water_Effects_Sound_destroy_ball = "Worlds/Water/Effects/Sound_destroy_ball";
	public static string Worlds_Water_Effects_Sound_destroy_box = "Worlds/Water/Effects/Sound_destroy_box";
	public static string Worlds_Water_Music_time_stands_still = "Worlds/Water/Music_time_stands_still";
}
