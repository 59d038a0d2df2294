/*
 * Edit-mode component that loads the language tables and pushes strings to every CGLocalizedText
 * under the GameObject named root. The static manager points at the last created instance; setting
 * update reloads everything on the next late update.
 */
using System.Collections.Generic;
using UnityEngine;


[AddComponentMenu("SolvaliaGames/Localization/LocalizationManager")]
[ExecuteInEditMode]
public class CGLocalizationManager : CGMonoBehaviour 
{
	public static CGLocalizationManager manager;
	[SerializeField]
	public bool update;
	CGLanguages _languages;
	
	[SerializeField]
	string path = string.Empty; //путь к файлу стрингов
	[SerializeField]
	string curLangCode = string.Empty; //выбранный язык
	[SerializeField]
	List<string> language_codes = new List<string>(); // список возможных языков локализации
	
	public CGLanguages Languages()
	{
		// Assigned before fullUpdate runs, because fullUpdate calls Languages again; without this
		// it would recurse.
		if(_languages == null)
		{
			_languages = new CGLanguages();
			fullUpdate();
		}
		return _languages;
	}

	public override void onCreate ()
	{
		manager = this;
		fullUpdate();
	}

	public override void onLateUpdate ()
	{
		base.onLateUpdate ();
		if(!update)
		{
			return;
		}
		// Cleared first so one request causes exactly one reload.
		update = false;
		fullUpdate();
	}

	private void fullUpdate()
	{
		Languages().updateDB(path,language_codes,curLangCode);
		// обновление всех надписей
		GameObject root = GameObject.Find("root");
		CGLocalizedText[] texts = root.GetComponentsInChildren<CGLocalizedText>(true);
		foreach(CGLocalizedText t in texts)
		{
			t.manager = this;
			t.onChange();
		}
	}
	
	
	// общий метод для текстов
	public string GetString(string pConst)
	{
		return Languages().GetString(pConst);
	}
	
	public List<string> GetConsts()
	{
		return Languages().GetConsts();
	}
}
