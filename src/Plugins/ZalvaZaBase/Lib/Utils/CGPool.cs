/*
 * A stack-based pool: Obtain pops a free item or calls the creator, and Recycle keeps an item only
 * while fewer than maxCount are stored, so the rest are left to the garbage collector. CGRectPool
 * pools up to 20 rectangles and either resets or copies each one it hands out, because a recycled
 * rectangle still holds its old edges. CGRandomPool keeps up to 5 Random instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Пул объектов, чтобы не создавать их в каждом кадре
/// </summary>
public class CGPool<T>
{
	private Stack<T> items = new Stack<T>();
	private int maxCount;
	private Func<T> creator;

	public CGPool(int AMaxCount, Func<T> ACreator)
	{
		maxCount = AMaxCount;
		creator = ACreator;
	}

	public T Obtain()
	{
		if (items.Count > 0)
		{
			return items.Pop();
		}
		return creator();
	}

	public void Recycle(T AItem)
	{
		if (items.Count < maxCount)
		{
			items.Push(AItem);
		}
	}
}

public class CGRectPool
{
	private static CGPool<CGRect> POOL = new CGPool<CGRect>(20, () =>
	{
		return new CGRect();
	});

	public static CGRect obtain()
	{
		CGRect item = POOL.Obtain();
		item.Reset();
		return item;
	}

	public static CGRect obtain(CGRect ASource)
	{
		CGRect item = POOL.Obtain();
		item.set(ASource);
		return item;
	}

	public static void recycle(CGRect AItem)
	{
		POOL.Recycle(AItem);
	}
}

// Vector2 - структура, копия создается без выделения памяти
public class CGVector2Pool
{
	public static Vector2 obtain()
	{
		return new Vector2(0, 0);
	}

	public static Vector2 obtain(float x, float y)
	{
		return new Vector2(x, y);
	}

	public static void recycle(Vector2 AItem)
	{}
}

public class CGRandomPool
{
	private static CGPool<System.Random> POOL = new CGPool<System.Random>(5, () =>
	{
		return new System.Random();
	});

	public static System.Random obtain()
	{
		return POOL.Obtain();
	}

	public static void recycle(System.Random AItem)
	{
		POOL.Recycle(AItem);
	}
}
