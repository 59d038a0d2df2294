/*
 * Extension methods on GameObject for finding objects and components by name, measuring and
 * setting bounds, and reading or writing transform, sprite, text, color and audio settings. The
 * find helpers feed GetObj and GetCompObj and throw UnityException when a required object or
 * component is missing. The bounds helpers fill a caller-supplied CGRect, with Alloc variants
 * creating a new CGRect and pooled CGRects used for temporaries. SetBounds and BoundsPhysics build
 * on the same bounds code.
 */
using System;
using UnityEngine;

internal static class CGGameObjectExt
{
	/// <summary>
	/// Searches the whole hierarchy under this object's root, including the root itself and
	/// inactive objects, and returns the first Transform whose name matches exactly.
	/// </summary>
	private static GameObject FindObjGlobal(this GameObject pObj, string pName, bool pCheck)
	{
		Transform[] aTransforms =
			pObj.transform.root.gameObject.GetComponentsInChildren<Transform>(true);
		foreach (Transform t in aTransforms)
		{
			if (t.name == pName)
			{
				return t.gameObject;
			}
		}
		if (pCheck)
		{
			throw new UnityException("Не найден глобальный объект [" + pName + "]");
		}
		return null;
	}

	/// <summary>
	/// Matches only direct children: the list from GetComponentsInChildren also contains pObj
	/// itself and deeper descendants, and the parent check drops both. Inactive children are
	/// included.
	/// </summary>
	private static GameObject FindObj(this GameObject pObj, string pName, bool pCheck)
	{
		Transform[] aTransforms =
					pObj.GetComponentsInChildren<Transform>(true);
		foreach (Transform t in aTransforms)
		{
			if (t.parent != null)
			{
				if ((t.parent == pObj.transform) && (t.name == pName))
				{
					return t.gameObject;
				}
			}
		}

		if (pCheck)
		{
			throw new UnityException("Не найден объект [" + pName + "] внутри объекта [" + pObj.name+"]");
		}
		return null;
	}

	/// <summary>
	/// With pCheck true a missing object already throws inside the finder, so only with pCheck
	/// false does this method return null.
	/// </summary>
	public static GameObject GetObj(this GameObject pObj, string pName, bool pGlobal, bool pCheck)
	{
		GameObject aObj;

		if (pGlobal)
		{
			aObj = FindObjGlobal(pObj, pName, pCheck);
		}
		else
		{
			aObj = FindObj(pObj, pName, pCheck);
		}

		if (aObj == null)
		{
			if (pCheck)
			{
				throw new UnityException("Не найден объект [" + pName + "] у объекта [" + pObj.name + "]");
			}
			return null;
		}

		return aObj;
	}

	public static GameObject GetObj(this GameObject pObj, string pName, bool pGlobal)
	{
		return GetObj(pObj, pName, pGlobal, true);
	}

	public static GameObject GetObj(this GameObject pObj, string pName)
	{
		return GetObj(pObj, pName, false, true);
	}

	public static GameObject GetObjWithoutCheck(this GameObject pObj, string pName)
	{
		return GetObj(pObj, pName, false, false);
	}

	/// <summary>
	/// Unity's overloaded == treats a missing component as null, so this throws instead of handing
	/// back a null reference.
	/// </summary>
	public static T GetComp<T>(this GameObject pObj) where T : Component
	{
		T aResult = pObj.GetComponent<T>();
		if (aResult == null)
		{
			throw new UnityException("Не найден компонент " + typeof(T).Name + " у объекта [" + pObj.name + "]");
		}

		return aResult;
	}

	/// <summary>
	/// Both finders get pCheck true, so a missing object throws from the finder before the null
	/// check below is reached.
	/// </summary>
	public static T GetCompObj<T>(this GameObject pObj, string pName, bool pGlobal) where T : Component
	{
		GameObject aObj;

		if (pGlobal)
		{
			aObj = FindObjGlobal(pObj, pName, true);
		}
		else 
		{
			aObj = FindObj(pObj, pName, true);
		}

		if (aObj == null)
		{
			throw new UnityException("Не найден объект [" + pName + "]");
		}

		T aResult = aObj.GetComponent<T>();
		if (aResult == null)
		{
			throw new UnityException("Не найден компонент " + typeof(T).Name + " у объекта [" + pName + "]");
		}

		return aResult;
	}

	public static T GetCompObj<T>(this GameObject pObj, string pName) where T : Component
	{
		return GetCompObj<T>(pObj, pName, false);
	}

	/// <summary>
	/// Adds the component only when none of type T is present, so repeated calls reuse one
	/// instance.
	/// </summary>
	public static T FindOrCreateComp<T>(this GameObject pObj) where T : Component
	{
		T aResult = pObj.GetComponent<T>();
		
		if (aResult == null)
		{
			return pObj.AddComponent<T>();
		}

		return aResult;
	}

	/// <summary>
	/// Resets result, then takes the object's own renderer bounds; when recursive, the bounds of
	/// the enabled renderers from GetComponentsInChildren are merged in. A single pooled CGRect is
	/// used as scratch for each renderer and returned to the pool afterwards.
	/// </summary>
	private static void GetBoundsNotAlloc(this GameObject pObj, bool recursive, CGRect result)
	{
		result.Reset();
		bool lIsFind = false;

		if (pObj.renderer != null)
		{
			pObj.renderer.BoundsObjNotAlloc(result);
			lIsFind = true;
		}

		if (recursive)
		{
			Renderer[] lRenderers = pObj.GetComponentsInChildren<Renderer>();

			if (lRenderers.Length > 0)
			{
				lIsFind = true;

				// Without its own renderer, the first renderer found seeds result so the union
				// below starts from real bounds.
				if (pObj.renderer == null)
				{
					lRenderers[0].BoundsObjNotAlloc(result);
					lIsFind = true;
				}

				if (lRenderers.Length > 1)
				{
					CGRect lTmp = CGRectPool.obtain();
					for (int i = 0; i < lRenderers.Length; ++i)
					{
						lRenderers[i].BoundsObjNotAlloc(lTmp);
						result.union(lTmp);
					}

					CGRectPool.recycle(lTmp);
				}
			}
		}

		// With no renderer at all the rectangle collapses to a point at the object's world x and
		// y.
		if (!lIsFind)
		{
			result.left = pObj.transform.position.x;
			result.right = result.left;
			result.top = pObj.transform.position.y;
			result.bottom = result.top;
		}
	}

	private static CGRect GetBoundsAlloc(this GameObject pObj, bool recursive)
	{
		CGRect lResult = new CGRect();

		GetBoundsNotAlloc(pObj, recursive, lResult);

		return lResult;
	}

	public static void BoundsObjNotAlloc(this GameObject pObj, CGRect result)
	{
		GetBoundsNotAlloc(pObj, false, result);
	}

	public static CGRect BoundsObjAlloc(this GameObject pObj)
	{
		return GetBoundsAlloc(pObj, false);
	}

	public static void BoundsRecursiveNotAlloc(this GameObject pObj, CGRect result)
	{
		GetBoundsNotAlloc(pObj, true, result);
	}

	public static CGRect BoundsRecursiveAlloc(this GameObject pObj)
	{
		return GetBoundsAlloc(pObj, true);
	}

	/// <summary>
	/// Scales x and y by the ratio of target to current recursive size, then centers the object on
	/// the target rectangle. Example: a current width of 2, a target width of 4 and scale x 1 give
	/// scale x 2. Z scale is kept, and the position is set through SetPosition, which writes
	/// localPosition.
	/// </summary>
	public static void SetBounds(this GameObject pObj, CGRect ABounds)
	{
		CGRect lCurBounds = CGRectPool.obtain();

		GetBoundsNotAlloc(pObj, true, lCurBounds);

		pObj.transform.localScale = new Vector3(
			pObj.transform.localScale.x * (ABounds.width() / lCurBounds.width()),
			pObj.transform.localScale.y * (ABounds.height() / lCurBounds.height()),
			pObj.transform.localScale.z);
		pObj.SetPosition(ABounds.centerX(), ABounds.centerY());

		CGRectPool.recycle(lCurBounds);
	}

	/// <summary>
	/// Uses the collider's own center, radius, size or points, which Unity expresses relative to
	/// the object's transform. A circle uses its diameter for both sides. A polygon is seeded from
	/// its first point and widened by each further point, and a polygon with no points leaves the
	/// new CGRect unchanged.
	/// </summary>
	private static CGRect BoundsPhysicsObj(this Collider2D pObj)
	{
		CGRect lResult = new CGRect();

		if (pObj is CircleCollider2D)
		{
			CircleCollider2D c = (CircleCollider2D)pObj;
			lResult.setEx(c.center.x, c.center.y, c.radius * 2, c.radius * 2);
		}
		else if (pObj is BoxCollider2D)
		{
			BoxCollider2D b = (BoxCollider2D)pObj;
			lResult.setEx(b.center.x, b.center.y, b.size.x, b.size.y);
		}
		else if (pObj is PolygonCollider2D)
		{
			PolygonCollider2D p = (PolygonCollider2D)pObj;

			Vector2[] lPoints = p.points;

			if (lPoints.Length > 0)
			{
				lResult.set(lPoints[0]);
			}

			for (int i = 1; i < lPoints.Length; ++i) {
				lResult.union(lPoints[i]);
			}
		}
		else
		{
			// Any other Collider2D type throws.
			throw new UnityException("Неизвестный объект при вычислении габаритов физики = " + pObj.GetType().ToString());
		}

		return lResult;
	}

	/// <summary>
	/// Unions the shapes of every Collider2D on this object but not on its children. When there are
	/// none, it returns the object's own renderer bounds instead.
	/// </summary>
	public static CGRect BoundsPhysics(this GameObject pObj)
	{
		CGRect lResult = new CGRect();

		Collider2D[] lColliders = pObj.GetComponents<Collider2D>();

		if (lColliders.Length > 0)
		{
			lResult.set(lColliders[0].BoundsPhysicsObj());
		}
		else
		{
			return pObj.BoundsObjAlloc();
		}

		for (int i = 1; i < lColliders.Length; ++i)
		{
			lResult.union(lColliders[i].BoundsPhysicsObj());
		}

		return lResult;
	}

	public static Sprite Sprite(this GameObject pObj)
	{
		SpriteRenderer lSpriteRenderer = pObj.GetComp<SpriteRenderer>();

		if (lSpriteRenderer != null)
		{
			return lSpriteRenderer.sprite;
		}
		else
		{
			// GetComp already throws when the SpriteRenderer is missing, so this branch is reached
			// only if that call returned null.
			throw null;
		}
	}

	public static void SetSprite(this GameObject pObj, Sprite ASprite)
	{
		SpriteRenderer aSpriteRenderer = pObj.GetComp<SpriteRenderer>();

		if (aSpriteRenderer != null)
		{
			aSpriteRenderer.sprite = ASprite;
		}
		else
		{
			throw null;
		}
	}

	public static void SetScale(this GameObject pObj, float AScale)
	{
		pObj.transform.localScale = new Vector3(AScale, AScale, AScale);
	}

	public static float GetScale(this GameObject pObj)
	{
		return pObj.transform.localScale.x;
	}

	public static void SetPosition(this GameObject pObj, float x, float y)
	{
		pObj.transform.localPosition =
			new Vector3(x, y, pObj.transform.localPosition.z);
	}

	public static void SetPosition(this GameObject pObj, Vector2 Pos)
	{
		pObj.SetPosition(Pos.x, Pos.y);
	}

	public static void SetPositionZ(this GameObject pObj, float z)
	{
		pObj.transform.localPosition =
			new Vector3(pObj.transform.localPosition.x, pObj.transform.localPosition.y, z);
	}

	public static Vector2 GetPosition(this GameObject pObj)
	{
		return new Vector2(pObj.transform.localPosition.x, pObj.transform.localPosition.y);
	}

	/// <summary>
	/// Writes world rotation and zeroes the x and y angles, so any tilt set elsewhere is lost.
	/// </summary>
	public static void SetRotateDeg(this GameObject pObj, float angle)
	{
		pObj.transform.eulerAngles = new Vector3(0, 0, angle);
	}

	public static void SetRotateRad(this GameObject pObj, float angle)
	{
		// Converts radians to degrees, for example π/2 gives 90.
		pObj.SetRotateDeg((float)(angle / Math.PI * 180));
	}

	public static void SetVisible(this GameObject pObj, bool pValue)
	{
		pObj.SetActive(pValue);
	}

	public static bool isVisible(this GameObject pObj)
	{
		return pObj.activeSelf;
	}

	/// <summary>
	/// A null owner leaves the current parent unchanged. Assigning transform.parent keeps the
	/// object's world position.
	/// </summary>
	public static void SetOwner(this GameObject pObj, GameObject pOwner)
	{
		if (pOwner != null)
		{
			pObj.transform.parent = pOwner.transform;
		}
	}

	/// <summary>
	/// Clears only the local position; rotation and scale are left as they are.
	/// </summary>
	public static void ResetTransform(this GameObject pObj)
	{
		pObj.transform.localPosition = new Vector3(0, 0, 0);
	}

	public static void Destroy(this GameObject pObj)
	{
		// Unity destroys the object at the end of the current frame, not right away.
		GameObject.Destroy(pObj);
	}

	public static GameObject Clone(this GameObject pObj)
	{
		// Instantiate appends "(Clone)" to the name, so the source name is copied back afterwards.
		GameObject lResult = UnityEngine.Object.Instantiate(pObj) as GameObject;

		lResult.name = pObj.name;
		// Reparents the copy under the source's parent, or leaves it at scene root, then copies
		// the world position.
		lResult.SetOwner(pObj.transform.parent != null ? pObj.transform.parent.gameObject : null);
		lResult.transform.position = pObj.transform.position;

		return lResult;
	}

	public static void RemoveChildrens(this GameObject pObj)
	{
		// Walks children from last to first. Destroy is deferred, so the children stay in
		// childCount until the end of the frame.
		for (int i = pObj.transform.childCount - 1; i >= 0; --i)
		{
			Transform t = pObj.transform.GetChild(i);
			GameObject.Destroy(t.gameObject);
		}
	}

	public static void RemoveChildrensFast(this GameObject pObj)
	{
		for (int i = pObj.transform.childCount - 1; i >= 0; --i)
		{
			Transform t = pObj.transform.GetChild(i);
			// DestroyImmediate removes each child at once and childCount shrinks; iterating
			// backwards keeps the remaining indices valid.
			GameObject.DestroyImmediate(t.gameObject);
		}
	}

	public static void RemoveComponents<T>(this GameObject pObj) where T : Component
	{
		// GetComponents<T> also returns components of subclasses of T, so those are destroyed too.
		T[] lComponents = pObj.GetComponents<T>();

		foreach (T component in lComponents)
		{
			GameObject.Destroy(component);
		}
	}

	public static void SetText(this GameObject pObj, string pText)
	{
		TextMesh aText = pObj.GetComp<TextMesh>();
		
		if (aText != null)
		{
			aText.text = pText;
			// Every call also forces the anchor to MiddleCenter, overriding any anchor set in the
			// scene.
			aText.anchor = TextAnchor.MiddleCenter;
		}
		else 
		{
			throw new UnityException("Не найден TextMesh у объекта " + pObj.name);
		}
	}

	public static string GetText(this GameObject pObj)
	{
		TextMesh aText = pObj.GetComp<TextMesh>();

		if (aText != null)
		{
			return aText.text;
		}
		else
		{
			throw new UnityException("Не найден TextMesh у объекта " + pObj.name);
		}
	}

	public static Color GetTextColor(this GameObject pObj)
	{
		TextMesh aText = pObj.GetComp<TextMesh>();

		if (aText != null)
		{
			return aText.color;
		}
		else
		{
			throw new UnityException("Не найден TextMesh у объекта " + pObj.name);
		}
	}

	public static void SetTextColor(this GameObject pObj, Color AColor)
	{
		TextMesh aText = pObj.GetComp<TextMesh>();

		if (aText != null)
		{
			aText.color = AColor;
		}
		else {
			throw new UnityException("Не найден TextMesh у объекта " + pObj.name);
		}
	}

	public static void SetTextColorF(this GameObject pObj, float r, float g, float b, float a)
	{
		pObj.SetTextColor(new Color(r, g, b, a));
	}

	public static void SetTextColor256(this GameObject pObj, float r, float g, float b)
	{
		// Channels use a 0..255 scale, so (255, 128, 0) becomes about (1, 0.502, 0); alpha is 1.
		pObj.SetTextColor(new Color(r / 255, g / 255, b / 255));
	}

	public static void SetTextColorAlphaF(this GameObject pObj, float a)
	{
		// Reads the current color and writes it back with the new alpha, so the RGB channels are
		// kept.
		Color aColor = pObj.GetTextColor();

		aColor.a = a;

		pObj.SetTextColor(aColor);
	}

	public static void SetTextColorAlpha256(this GameObject pObj, float a)
	{
		pObj.SetTextColorAlphaF(a / 255);
	}

	public static Color GetSpriteColor(this GameObject pObj)
	{
		SpriteRenderer aSprite = pObj.GetComp<SpriteRenderer>();

		if (aSprite != null)
		{
			return aSprite.color;
		}
		else
		{
			throw new UnityException("Не найден SpriteRenderer у объекта " + pObj.name);
		}
	}

	public static void SetSpriteColor(this GameObject pObj, Color AColor)
	{
		SpriteRenderer aSprite = pObj.GetComp<SpriteRenderer>();

		if (aSprite != null)
		{
			aSprite.color = AColor;
		}
		else {
			throw new UnityException("Не найден SpriteRenderer у объекта " + pObj.name);
		}
	}

	public static void SetSpriteColorF(this GameObject pObj, float r, float g, float b, float a)
	{
		pObj.SetSpriteColor(new Color(r, g, b, a));
	}

	public static void SetSpriteColorF(this GameObject pObj, float r, float g, float b)
	{
		pObj.SetSpriteColorF(r, g, b, 1f);
	}

	public static void SetSpriteColor256(this GameObject pObj, float r, float g, float b, float a)
	{
		// Each channel is divided by 255, for example alpha 128 becomes about 0.502.
		pObj.SetSpriteColorF(r / 255, g / 255, b / 255, a / 255);
	}

	public static void SetSpriteColor256(this GameObject pObj, float r, float g, float b)
	{
		pObj.SetSpriteColor256(r, g, b, 255);
	}

	public static void SetSpriteColorAlphaF(this GameObject pObj, float a)
	{
		Color aColor = pObj.GetSpriteColor();

		aColor.a = a;

		pObj.SetSpriteColor(aColor);
	}

	public static void SetSpriteColorAlpha256(this GameObject pObj, float a)
	{
		pObj.SetSpriteColorAlphaF(a / 255);
	}

	/// <summary>
	/// Needs a Collider2D on the object and adds a CGButton the first time it is asked for.
	/// </summary>
	public static CGButton GetButton(this GameObject pObj)
	{
		if (pObj.collider2D == null)
		{
			throw new UnityException("У кнопки [" + pObj.name + "] не задан [Collider2D]");
		}
		return pObj.FindOrCreateComp<CGButton>();
	}

	public static AudioSource GetMusic(this GameObject pObj, AudioClip pClip)
	{
		// Reuses any existing AudioSource and makes it loop; it only configures the source and
		// does not start playback.
		AudioSource aSrc = pObj.FindOrCreateComp<AudioSource>();

		aSrc.clip = pClip;
		aSrc.loop = true;

		return aSrc;
	}

	/// <summary>
	/// Leaves the loop flag untouched, so a source set up earlier by GetMusic on the same object
	/// keeps looping.
	/// </summary>
	public static AudioSource GetSound(this GameObject pObj, AudioClip pClip)
	{
		AudioSource aSrc = pObj.FindOrCreateComp<AudioSource>();

		aSrc.clip = pClip;

		return aSrc;
	}
}
