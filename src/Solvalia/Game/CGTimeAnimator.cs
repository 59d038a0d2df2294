/*
 * Once SetTime is called, counts the displayed text up along an ease-in-out curve for delayTime
 * seconds, then writes the exact time and destroys this component; before that it does nothing.
 */
using UnityEngine;

[AddComponentMenu("SolvaliaGames/Game/TimeAnimator")]
public class CGTimeAnimator : CGMonoBehaviour 
{
	//время
	float time;
	//кривая для анимации времени
	AnimationCurve curve;
	// таймер
	float timer;
	// задержка перед анимацией
	float delayTime = 1.2f;
	public bool withMiliSeconds = true;
	
	public override void onCreate ()
	{
		base.onCreate ();
	}
	
	public override void onUpdate ()
	{
		base.onUpdate ();
		if(curve == null)
		{
			return;
		}
		float time = curve.Evaluate(timer);
		setText(time);
		timer += Time.deltaTime;
		if(timer > delayTime)
		{
			setText(this.time);
			Destroy(this);
		}
	}
	
	private void setText(float AValue)
	{
		if(withMiliSeconds)
		{
            gameObject.SetText(CGStringUtils.getFormatTimeMS(AValue));
		}
		else
		{
            gameObject.SetText(CGStringUtils.getFormatTime(AValue));
		}
	}
	public void SetTime(float ATime)
	{
		time = ATime;
		// The curve spans -delay to +delay but the timer starts at 0, so the shown value starts at
		// the curve midpoint, half of time; 10 shows from 5 up to 10.
		curve = AnimationCurve.EaseInOut(-delayTime,0.0f,delayTime,time);
	}
}
