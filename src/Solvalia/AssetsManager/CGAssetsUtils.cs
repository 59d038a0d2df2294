/*
 * Reads text assets from Resources and feeds them line by line to a callback; a missing asset
 * throws rather than returning null.
 */
using System.IO;
using UnityEngine;

public class CGAssetsUtils 
{
	// загрузить текст файла
	public static string GetFileText(string APath)
	{
		TextAsset file = Resources.Load<TextAsset>(APath);
		if(file == null)
		{
			throw new UnityException("Не удалось загрузить файл = " + APath);
		}
		return file.text;
	}
	// загрузить текстовый поток строк
	public static StringReader GetStringReader(string APath)
	{
		return new StringReader(GetFileText(APath));
	}

	public static void loadList(string APath,OnItemReadListener callback)
	{
		StringReader reader = GetStringReader(APath);
		if(reader == null)
		{
			return;
		}
		string s = reader.ReadLine();
		// Reading stops at the first empty line, so lines after a blank one are never delivered.
		while(s != null && s != string.Empty)
		{
			callback.Invoke(s);
			s = reader.ReadLine();
		}
		reader.Close();
	}
}
