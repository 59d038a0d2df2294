using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// создание объектов AudioSource для управлением звуками и музыкой
/// </summary>

[AddComponentMenu("SolvaliaGames/Audio/AudioPlayList")]
public class CGAudioPlayList : MonoBehaviour 
{
	#region Singleton
	/// <summary>
	/// Set in Awake. If there are several instances, the one that woke last is used.
	/// </summary>
	static CGAudioPlayList FInstance;

	public void Awake()
	{
		FInstance = this;
	}

	/// <summary>
	/// Throws if no instance has run Awake yet.
	/// </summary>
	static CGAudioPlayList Instance()
	{
		if(FInstance != null)
		{
			return FInstance;
		}
		throw new UnityException("Не создан оъект CGAudioPlayList");
	}
	#endregion
	/// <summary>
	/// список
	/// </summary>
	List<AudioSource> PlayList = new List<AudioSource>();
	/// <summary>
	/// удалить воспроизведенные после проигрывания
	/// </summary>
	List<AudioSource> RemoveAfterPlay = new List<AudioSource>();

	/// <summary>
	/// удаление объекта из списка
	/// </summary>
	/// <param name="AItem"></param>
	void RemoveElement(AudioSource AItem)
	{
		// Destroys only the AudioSource component and leaves the game object in place.
		Destroy(AItem);
		PlayList.Remove(AItem);
		RemoveAfterPlay.Remove(AItem);
	}
	/// <summary>
	/// постоянное обновление
	/// </summary>
	public void Update()
	{
		// удаление звуков которые отработали
		for(int i = RemoveAfterPlay.Count-1; i >= 0; i--)
		{
			// The loop walks backwards so indices stay valid while RemoveElement shrinks the list.
			if(!RemoveAfterPlay[i].isPlaying)
			{
				RemoveElement(RemoveAfterPlay[i]);
			}
		}
	}

	#region add/remove Music
	/// <summary>
	/// создать элемент и добавить в список
	/// </summary>
	/// <param name="AClip"></param>
	/// <returns></returns>
	private AudioSource AddItem(AudioClip AClip)
	{
		AudioSource aSource = gameObject.AddComponent<AudioSource>();
		// Keeps the new source silent until Play is called.
		aSource.playOnAwake = false;
		aSource.clip = AClip;
		PlayList.Add(aSource);
		return aSource;
	}
	// добавить звук
	private AudioSource AddSound(AudioClip AClip)
	{
		return AddItem(AClip);
	}
	// добавить музыку
	private AudioSource AddMusic(AudioClip AClip)
	{
		AudioSource item = AddItem(AClip);
		// Looping music never stops by itself and is not queued for automatic removal, so only
		// RemoveItem frees it.
		item.loop = true;
		return item;
	}

	#endregion
	// проиграть звук
	private static void PlaySound(AudioClip AClip)
	{
		AudioSource item = Instance().AddSound(AClip);
		item.Play();
		// Only sources started here are removed once they stop playing. Sources from AddSound and
		// AddMusic stay until RemoveItem.
		Instance().RemoveAfterPlay.Add(item);
	}
	// проиграть звук по пути
	public static void PlaySound(string APath)
	{
		PlaySound(AllSounds.get(APath));
	}
	// добавить звук по пути
	public static AudioSource AddSound(string APath)
	{
		return Instance().AddSound(AllSounds.get(APath));
	}
	// добавить музыку по пути
	public static AudioSource AddMusic(string APath)
	{
		return Instance().AddMusic(AllSounds.get(APath));
	}

	public static void RemoveItem(AudioSource AItem)
	{
		Instance().RemoveElement(AItem);
	}
}
