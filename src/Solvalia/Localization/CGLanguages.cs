using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class CGLanguages : List<CGLanguage>
{
	// текущий язык
	CGLanguage currentLanguage;

	public void updateDB(string path,List<string> language_codes,string curLangCode)
	{
		Clear();
		// загружаем языки
		for(int i=0;i<language_codes.Count;i++)
		{
			CGLanguage language = readLanguage(path + "Strings-" + language_codes[i]);
			if(language != null)
			{
				language.langCode = language_codes[i];
				Add(language);
			}
		}
		CheckLanguageCodes();
		
		// опреледеяем язык по умолчанию
		if(Count > 0)
		{
			// по умолчанию выбираем первый

			currentLanguage = this[0];


			// получаем язык системы
			string syslang;
			#if UNITY_EDITOR
			syslang = curLangCode;
			#else
			syslang = GetSystemLanguage();
			#endif
			// если такой язык есть то выбираем его
			for(int i=0;i<Count;i++)
			{
				if(this[i].langCode == syslang)
				{
					currentLanguage = this[i];
					break;
				}
			}
		}
	}


	void CheckLanguageCodes()
	{
		System.Globalization.CultureInfo[] cultureInfoAll =
			System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures);

		for(int i=0;i<Count;i++)
		{
			foreach (System.Globalization.CultureInfo regionalInfo in cultureInfoAll)
			{
				if (regionalInfo.Name == this[i].langCode)
				{
					this[i].finded = true;
					break;
				}
			}
			if(!this[i].finded)
			{
				UnityEngine.Debug.LogError("Язык [" + this[i].langCode + "] не найден в списке локализаций");
			}
		}
	}
	// загрузка текущего языка из файла
	private CGLanguage readLanguage(string pPath)
	{
		
		TextAsset asset = Resources.Load<TextAsset>(pPath);
		
		if(asset == null)
		{
			throw new UnityException("Не найден файл локализации = " + pPath);
		}
		
		CGLanguage language = new CGLanguage();
		
		StringReader reader = new StringReader(asset.text);
		
		string s = reader.ReadLine();
		while(s != null)
		{
			string[] str = s.Split(new char[] { '=' }, 2);
			if(str.Length == 2)
			{
				language.Add(str[0].Trim(),str[1].Trim());
			}
			s = reader.ReadLine();
		}
		reader.Close();
		return language;
	}
	// получить текущий язык
	private CGLanguage CurrentLanguage()
	{
		if(currentLanguage != null)
		{
			return currentLanguage;
		}
		throw new UnityException("Не присвоен текущий язык");
	}
	// дай мне строку по константе
	public string GetString(string pConst)
	{
		if(currentLanguage != null)
		{
			return CurrentLanguage().GetString(pConst);
		}
		else
		{
			return "NOT FOUND IN LOCALIZATION";
		}

	}
	// получить константы текущего языка
	public List<string> GetConsts()
	{
		return CurrentLanguage().GetConsts();
	}




    public string GetSystemLanguage()
    {
        string systemLanguage = "Unknown";

        if ((Application.systemLanguage) == SystemLanguage.Unknown)
        {
            Debug.LogError("LanguageManager.cs: Application.systemLanguage = Unknown");
            return "Unknown";
        }

        systemLanguage = Application.systemLanguage.ToString();
        System.Globalization.CultureInfo[] cultureInfoAll =
        System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures);

        foreach (System.Globalization.CultureInfo regionalInfo in cultureInfoAll)
        {
            if (regionalInfo.EnglishName == systemLanguage)
                return regionalInfo.Name;
        }

        string mes = "Application.systemLanguage = " + systemLanguage + ". CultureInfo not found";
        Debug.LogError("LanguageManager.cs: " + mes);

        return mes;
    }

}
