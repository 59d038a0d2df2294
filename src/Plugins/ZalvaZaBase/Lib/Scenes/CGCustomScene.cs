using UnityEngine;

public delegate void ICGSceneOnBack(CGCustomScene AScene);

/// <summary>
/// Сцена - объект модели со своими кнопками, показывается и скрывается целиком
/// </summary>
public class CGCustomScene
{
	public GameObject gameObject;
	public ICGSceneOnBack BackHandler;

	public CGCustomScene(GameObject AGameObject)
	{
		gameObject = AGameObject;
	}

	public bool Visible
	{
		get { return gameObject.isVisible(); }
		set { gameObject.SetVisible(value); }
	}

	public void Show()
	{
		Visible = true;
	}

	public void Hide()
	{
		Visible = false;
	}

	// закрыть сцену и сообщить обработчику
	public virtual void back()
	{
		Hide();
		if (BackHandler != null)
		{
			BackHandler(this);
		}
	}

	// кнопка "назад" обрабатывается только видимой сценой
	public bool BackKeyPressed()
	{
		if (!Visible)
		{
			return false;
		}
		return OnBackKeyPressed();
	}

	public virtual bool OnBackKeyPressed()
	{
		return false;
	}

	public virtual void onUpdateScene()
	{}

	public virtual void onUpdatePurchases(object pSkuList)
	{}
}
