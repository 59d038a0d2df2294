/*
 * Maps a level's file name to its help text and picture by exact, case-sensitive comparison, and
 * any other level gets an empty string and a null sprite. The first listed level has text but no
 * picture. The other two share the help_level2 text but show different pictures.
 */
using System;
using UnityEngine;

public class BWHelpSystem
{
    public static string getLevelHelpMessage(BWLevel pLevel)
    {
        string helpMessage = String.Empty;
        string fileName = pLevel.getFileName();
        if(fileName == "Alnomex16")
        {
            helpMessage = BWActivity.getStr(R_string.help_level1);
        }
        else if(fileName == "Alnomex036")
        {
            helpMessage = BWActivity.getStr(R_string.help_level2);
        }
        else if (fileName == "Ixrilor08")
        {
            helpMessage = BWActivity.getStr(R_string.help_level2);
        }
        return helpMessage;
    }

    public static Sprite getLevelHelpTexture(BWLevel pLevel)
    {
        Sprite spr = null;
        string fileName = pLevel.getFileName();
        if (fileName == "Alnomex16")
        {
            spr = null;
        }
        else if (fileName == "Alnomex036")
        {
            spr = AllTextures.get(R_Png.Screens_Game_Help_Bomb_timer);
        }
        else if (fileName == "Ixrilor08")
        {
            spr = AllTextures.get(R_Png.Screens_Game_Help_Box_bomb_timer);
        }
        return spr;
    }
}
