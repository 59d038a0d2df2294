/*
 * Passes touches on to two OnButtonTouch delegates. Unity's OnMouseDown fires the down callback,
 * and onMouseUpInside from the CGMonoBehaviour base calls onClick, which fires the up callback.
 * clickButton fires both in that order, so code can simulate a full press. The down flag is only
 * stored here and is changed through the Down property or setDown.
 */
using UnityEngine;

[AddComponentMenu("ZalvaZa/UI/Button")]
public class CGButton : CGMonoBehaviour 
{


    /// <summary>
    /// UserData and TagInt carry the caller's own values; TagInt starts at -1.
    /// </summary>
    public object UserData;
    public int TagInt = -1;
	private bool down = false;
	private OnButtonTouch onButtonTouchDown;
	private OnButtonTouch onButtonTouchUp;
	public bool Down
	{
		get{return down;}
		set{down = value;}
	}
	
	public OnButtonTouch OnButtonTouchDown
	{
		get { return onButtonTouchDown; }
		set { onButtonTouchDown = value; }
	}
	public OnButtonTouch OnButtonTouchUp
	{
		get { return onButtonTouchUp; }
		set { onButtonTouchUp = value; }
	}

    public override void onCreate()
    {
        base.onCreate();
    }

    public override void onAfterCreate()
    {
        base.onAfterCreate();
    }

	public void clickButton()
	{
		// Each delegate is null-checked, so a button with no handlers does nothing.
		if (onButtonTouchDown != null)
		{
			onButtonTouchDown(this);
		}
		if (onButtonTouchUp != null)
		{
			onButtonTouchUp(this);
		}
	}

	//Для ручной симуляции и деактивации у кнопок.
	public void setDown(bool pDown)
	{
		down = pDown;
	}

	public bool getDown()
	{
		return down;
	}

	public virtual void OnMouseDown()
	{
		if (onButtonTouchDown != null)
		{
			onButtonTouchDown(this);
		}
	}

    public override void onMouseUpInside()
    {
        base.onMouseUpInside();
        // onClick runs after the base class has handled the release.
        onClick();
    }

	public virtual void onClick()
	{
		if (onButtonTouchUp != null)
		{
			onButtonTouchUp(this);
		}
	}

	public GameObject GetObj(string pName)
	{
		// GetObj and Destroy forward to the GameObject methods of the same name.
		return gameObject.GetObj(pName);
	}

	public void Destroy()
	{
		gameObject.Destroy();
	}
}
