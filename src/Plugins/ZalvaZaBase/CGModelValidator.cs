/*
 * Checks the scene in the editor: each LateUpdate it scans every child of the object named "root",
 * inactive ones included, and logs an error for each TextMesh without a usable font, MeshRenderer
 * without a real material, SpriteRenderer without a sprite and AudioSource without a clip. Each
 * error is logged with the component as context. In play mode the component removes itself in
 * Start, so the checks run only while editing. findError is reset each pass and brackets a pass's
 * errors with start and stop log lines only when at least one error is found.
 */
using UnityEngine;
using System;

/**
 * CGModelValidator - компонент для в Unity3D для автоматической проверки на корректность подключения сприрайтов, шрифтов, звуков в
 * moodel.root.prefab
 */

[ExecuteInEditMode]
[AddComponentMenu("ZalvaZa/ModelValidator")]
public class CGModelValidator : MonoBehaviour
{
	/// <summary>
	/// Shared by logErr and LateUpdate; reset at the start of every pass.
	/// </summary>
	bool findError = false;

	void Start ()
	{
		if (Application.isPlaying)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
	}

	private void logErr(string text, UnityEngine.Object context)
	{
		// Only the first error of a pass prints the start marker.
		if (!findError)
		{
			Debug.Log("Start ModelValidator");
		}
		findError = true;
		Debug.LogError(text, context);
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		findError = false;

		GameObject root = GameObject.Find("root");

		// Passing true includes inactive children in the scan.
		TextMesh[] texts = root.GetComponentsInChildren<TextMesh>(true);
		foreach(TextMesh t in texts)
		{
			// Fonts named "Arial" or "None" count as unassigned, the same as a null font.
			if (t.font == null || t.font.name == "Arial" || t.font.name == "None")
			{
				logErr("Не задан шрифт у TextMesh объекта [" + t.name + "]", t);
			}
			else
			{
				// Copies the font's material onto the renderer so the mesh draws with the current
				// font texture.
				t.renderer.sharedMaterial = t.font.material; // Иначе материал может быть старый
			}
		}

		MeshRenderer[] mrs = root.GetComponentsInChildren<MeshRenderer>(true);
		foreach(MeshRenderer mr in mrs)
		{
			// A material named "Default-Diffuse (Instance)" is treated as missing.
			if (mr.sharedMaterial == null || mr.sharedMaterial.name == "Default-Diffuse (Instance)")
			{
				logErr("Не задан материал у MeshRenderer объекта [" + mr.name + "]", mr);
			}
		}

		SpriteRenderer[] srs = root.GetComponentsInChildren<SpriteRenderer>(true);
		foreach(SpriteRenderer sr in srs)
		{
			if (sr.sprite == null)
			{
				logErr("Не задан спрайт у SpriteRenderer объекта [" + sr.name + "]", sr);
			}
		}

		AudioSource[] ass = root.GetComponentsInChildren<AudioSource>(true);
		foreach (AudioSource s in ass)
		{
			if (s.clip == null)
			{
				logErr("Не задан AudioClip у AudioSource объекта [" + s.name + "]", s);
			}
		}





		// The stop marker appears only when the start marker was printed in this pass.
		if (findError)
		{
			Debug.Log("Stop ModelValidator");
		}
	}
}
