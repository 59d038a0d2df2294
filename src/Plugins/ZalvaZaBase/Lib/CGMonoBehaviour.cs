using UnityEngine;

/// <summary>
/// Базовый компонент: события Unity передаются в виртуальные методы
/// </summary>
public class CGMonoBehaviour : MonoBehaviour
{
	public bool Visible
	{
		get { return gameObject.isVisible(); }
		set { gameObject.SetVisible(value); }
	}

	void Awake()
	{
		onCreate();
	}

	void Start()
	{
		onAfterCreate();
	}

	void Update()
	{
		onUpdate();
	}

	void FixedUpdate()
	{
		onFixedUpdate();
	}

	void LateUpdate()
	{
		onLateUpdate();
	}

	void OnDestroy()
	{
		OnDestroyThis();
	}

	// отпускание над тем же коллайдером, на котором нажали
	void OnMouseUpAsButton()
	{
		onMouseUpInside();
	}

	public virtual void onCreate()
	{}

	public virtual void onAfterCreate()
	{}

	public virtual void onUpdate()
	{}

	public virtual void onFixedUpdate()
	{}

	public virtual void onLateUpdate()
	{}

	public virtual void OnDestroyThis()
	{}

	public virtual void onMouseUpInside()
	{}

	public void OnMouseDrag()
	{}
}
