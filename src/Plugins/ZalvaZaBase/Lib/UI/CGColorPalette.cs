using UnityEngine;

/**
* \brief
* Хранилище палитры цветов(лучше бы эти данные можно перенести в хранилище сцены,
* но на данный момент будет проще это реализовать и
* использовать именно вот так, для будущих игр - это все становится как буд-то легче
* и понятнее ... или нет ;-)
*/
[AddComponentMenu("ZalvaZa/UI/ColorPalette")]
public class CGColorPalette : CGMonoBehaviour
{
	/// <summary>
	/// Starts with one entry; size and colours are set in the Inspector.
	/// </summary>
	public Color[] colors = new Color[1];
}
