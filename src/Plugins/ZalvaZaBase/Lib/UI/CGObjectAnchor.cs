/*
 * Each LateUpdate moves the object so that its rectangle lines up with the anchor's rectangle, or
 * with the main camera's view when no anchor is set, on each axis whose alignment is not None.
 * Both rectangles are taken from CGRectPool and recycled at the end. The offsets are turned into
 * world units by SizeK.
 */
using UnityEngine;

/// <summary>
/// Выравнивание объекта по объекту привязки (по экрану, если привязка не задана)
/// </summary>
[AddComponentMenu("ZalvaZa/UI/ObjectAnchor")]
public class CGObjectAnchor : CGMonoBehaviour
{
	public enum HorizontalAlign { None, Left, Center, Right }
	public enum VerticalAlign { None, Top, Center, Bottom }

	public GameObject anchor;
	public HorizontalAlign horizontalAlign = HorizontalAlign.None;
	public VerticalAlign verticalAlign = VerticalAlign.None;
	// отступы в процентах от высоты экрана
	public float offsetX;
	public float offsetY;

	public override void onLateUpdate()
	{
		base.onLateUpdate();
		CGRect target = CGRectPool.obtain();
		if (anchor != null)
		{
			anchor.BoundsObjNotAlloc(target);
		}
		else
		{
			target.set(Camera.main.GetBounds());
		}
		CGRect self = CGRectPool.obtain();
		gameObject.BoundsRecursiveNotAlloc(self);
		float dx = Camera.main.SizeK(offsetX);
		float dy = Camera.main.SizeK(offsetY);
		Vector3 pos = transform.position;
		// Each case shifts the position by the gap between two edges, so children that stick out
		// are counted. For example, target.left 0, dx 0.5 and self.left 2 give a shift of -1.5,
		// which puts the left edge at 0.5. Offsets point inward: they are added at the left and
		// bottom and subtracted at the right and top.
		if (horizontalAlign == HorizontalAlign.Left) pos.x += target.left + dx - self.left;
		else if (horizontalAlign == HorizontalAlign.Center) pos.x += target.centerX() + dx - self.centerX();
		else if (horizontalAlign == HorizontalAlign.Right) pos.x += target.right - dx - self.right;
		if (verticalAlign == VerticalAlign.Top) pos.y += target.top - dy - self.top;
		else if (verticalAlign == VerticalAlign.Center) pos.y += target.centerY() + dy - self.centerY();
		else if (verticalAlign == VerticalAlign.Bottom) pos.y += target.bottom + dy - self.bottom;
		transform.position = pos;
		CGRectPool.recycle(self);
		CGRectPool.recycle(target);
	}
}
