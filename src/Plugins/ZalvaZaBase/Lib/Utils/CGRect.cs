/*
 * A mutable rectangle stored as four edges, with y growing upward, so height is top minus bottom.
 * It is filled from another rectangle, a Bounds, a single point, or a center and a size, and union
 * grows it to enclose further rectangles or points.
 */
using System;
using UnityEngine;

/// <summary>
/// Прямоугольник в мировых координатах, ось y направлена вверх: top выше bottom
/// </summary>
public class CGRect
{
	public float left;
	public float top;
	public float right;
	public float bottom;

	public void Reset()
	{
		left = top = right = bottom = 0;
	}

	public void set(CGRect ARect)
	{
		left = ARect.left;
		top = ARect.top;
		right = ARect.right;
		bottom = ARect.bottom;
	}

	public void set(Bounds ABounds)
	{
		left = ABounds.min.x;
		bottom = ABounds.min.y;
		right = ABounds.max.x;
		top = ABounds.max.y;
	}

	public void set(Vector2 APoint)
	{
		// A point gives a rectangle of zero size, which is a starting point for growing it with
		// union.
		left = right = APoint.x;
		top = bottom = APoint.y;
	}

	// по центру и размерам
	public void setEx(float ACenterX, float ACenterY, float AWidth, float AHeight)
	{
		left = ACenterX - AWidth / 2;
		right = ACenterX + AWidth / 2;
		bottom = ACenterY - AHeight / 2;
		top = ACenterY + AHeight / 2;
	}

	public void union(CGRect ARect)
	{
		// Union only ever grows the rectangle. After set to the point (1,1), a union with (3,-2)
		// gives left 1, right 3, bottom -2, top 1. Starting from a Reset rectangle, the result
		// always includes the origin.
		left = Math.Min(left, ARect.left);
		right = Math.Max(right, ARect.right);
		bottom = Math.Min(bottom, ARect.bottom);
		top = Math.Max(top, ARect.top);
	}

	public void union(Vector2 APoint)
	{
		left = Math.Min(left, APoint.x);
		right = Math.Max(right, APoint.x);
		bottom = Math.Min(bottom, APoint.y);
		top = Math.Max(top, APoint.y);
	}

	public float width()
	{
		return right - left;
	}

	public float height()
	{
		return top - bottom;
	}

	public float centerX()
	{
		return (left + right) / 2;
	}

	public float centerY()
	{
		return (top + bottom) / 2;
	}
}
