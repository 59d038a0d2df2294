/*
 * Holds the world's menu logo, level button and ball overlay sprites; validate throws a
 * UnityException for the first one left null, checked in field order.
 */
using UnityEngine;

public class BWTextures
{
    public Sprite world_logo_menu;
    public Sprite button_level;
    public Sprite ballOverlay;

    public void validate()
    {
        if (world_logo_menu == null)
        {
            throw new UnityException("Не присвоен логотип мира");
        }

        if (button_level == null)
        {
            throw new UnityException("Не присвоена текстура кнопки уровня");
        }

        if (ballOverlay == null)
        {
            throw new UnityException("Не присвоена текстура обводки шарика");
        }
    }
}
