using UnityEngine;
using System.Collections;

/// <summary>
/// курсор - ладонь
/// </summary>
[AddComponentMenu("SolvaliaGames/Game/ScreenHand")]
public class CGScreenHand : CGMonoBehaviour 
{
	// спрайт
	SpriteRenderer sprite;
	float visibleKoef;
	// смещения
	float offsX;
	float offsY;
	// корутина анимации
	IEnumerator Anim;
	
	// время анимации появления
	static float animateTimeShow = 0.1f;
	// время анимации скрытия
	static float animateTimeHide = 0.3f;

	public override void onCreate ()
	{
		base.onCreate ();
		sprite = GetComponent<SpriteRenderer>();
		// The offsets shift the sprite from the pointer by fixed fractions of its size.
		offsX = sprite.BoundsObjAlloc().width() * 0.37f;
		offsY = -sprite.BoundsObjAlloc().height() * 0.36f;
		// Starts fully transparent.
		SetVisible(0.0f);
	}
	// установить прозрачность
	public void SetVisible(float AValue)
	{
		visibleKoef = AValue;
		gameObject.SetSpriteColorAlphaF(AValue);
	}

	public override void onUpdate ()
	{
		base.onUpdate ();
		// запуск анимаиции при клике
		if(Input.GetMouseButtonDown(0))
		{
			// The duration scales with the distance still to cover. Starting from alpha 0.5,
			// showing takes 0.05 s instead of 0.1 s.
			Anim = Interpolate.NewEase(Interpolate.Ease(Interpolate.EaseType.EaseInQuad),new Vector3(visibleKoef,0,0),new Vector3(1,0,0), animateTimeShow * (1.0f - visibleKoef));
		}
		// запуск анимации при отпускании
		if(Input.GetMouseButtonUp(0))
		{
			// Hiding from alpha 0.5 takes 0.3 * 0.5 = 0.15 s. From alpha 0 the duration is zero.
			Anim = Interpolate.NewEase(Interpolate.Ease(Interpolate.EaseType.EaseOutQuad),new Vector3(visibleKoef,0,0),new Vector3(0,0,0), animateTimeHide * (visibleKoef));
		}
		// определение координат мыши
		Vector3 pos = Input.mousePosition;
		pos = Camera.main.ScreenToWorldPoint(pos);
		// установка новых координат
		gameObject.SetPosition(pos.x + offsX,pos.y + offsY);
		// сама анимация
		if(Anim != null)
		{
			// The ease is stepped by hand once per frame, and its x component is used as alpha.
			Anim.MoveNext();
			SetVisible(((Vector3)Anim.Current).x);
		}
	}
}
