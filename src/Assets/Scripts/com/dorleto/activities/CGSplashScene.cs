using UnityEngine;

namespace com.dorleto.activities
{
	/// <summary>
	/// Заставка: показывается заданное время и закрывается через back()
	/// </summary>
	public class CGSplashScene : CGCustomScene
	{
		public float showTime = 2f;
		private float time;

		public CGSplashScene(GameObject AGameObject) : base(AGameObject)
		{
		}

		public void onFixedUpdate()
		{
			time += Time.deltaTime;
			if (Visible && time >= showTime)
			{
				back();
			}
		}
	}
}
