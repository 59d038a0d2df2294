/*
 * Gives CGButton press feedback by tinting the button's own SpriteRenderer 80% grey while it is
 * held and white again on exit, release or click. It plays the click sound on press and on click
 * when the matching handler is set. The renderer is looked up once in onCreate, so a button
 * without a SpriteRenderer still works but never changes color.
 */
using UnityEngine;

[AddComponentMenu("BallWorlds/BWButton")]
public class BWButton : CGButton
{
    private SpriteRenderer selfSpriteRenderer;
    public override void onCreate()
    {
        base.onCreate();
        if (gameObject.renderer != null && gameObject.renderer is SpriteRenderer)
        {
            selfSpriteRenderer = gameObject.renderer as SpriteRenderer;
        }
    }

    public override void onAfterCreate()
    {
        base.onAfterCreate();
    }

    /// <summary>
    /// Tracks a press that has not been released, so sliding off and back on while still held
    /// restores the grey tint.
    /// </summary>
    private bool mouseIsDown = false;

    public void OnMouseEnter()
    {
        if (mouseIsDown)
        {
            Highlight();
        }
    }

    public void OnMouseExit()
    {
        ToNormal();
    }

    public override void OnMouseDown()
    {
        Highlight();
        mouseIsDown = true;
        if (OnButtonTouchDown != null)
            CGAudioPlayList.PlaySound(R_Ogg.Screens_Sound_button_click);
        base.OnMouseDown();
    }

    public override void onClick()
    {
        OnMouseUp();
        if (OnButtonTouchUp != null)
            CGAudioPlayList.PlaySound(R_Ogg.Screens_Sound_button_click);
        base.onClick();
    }

    private void OnMouseUp()
    {
        ToNormal();
        mouseIsDown = false;
    }

    public override void onMouseUpInside()
    {
        ToNormal();
        // Runs again after the base call so the sprite is white when this method returns.
        base.onMouseUpInside();
        ToNormal();
    }

    private void Highlight()
    {
        if(selfSpriteRenderer)
        {
            selfSpriteRenderer.color = new Color(0.8f, 0.8f, 0.8f);
        }
    }

    private void ToNormal()
    {
        if(selfSpriteRenderer)
        {
            selfSpriteRenderer.color = new Color(1.0f, 1.0f, 1.0f);
        }
    }
}
