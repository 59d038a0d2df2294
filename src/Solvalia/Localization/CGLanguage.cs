/*
 * A string-to-string table for one language, with the code it belongs to; lookups of absent keys
 * throw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// язык
public class CGLanguage : Dictionary<string,string>
{
	// код языка
	public string langCode;
	public bool finded;
	private List<string> consts = new List<string>();

	public string GetString(string pConst)
	{
		string v;
		if(this.TryGetValue(pConst,out v))
		{
			return v;
		}
		throw new UnityException("Не найдена константа " + pConst + " в текущем языке");
	}
	// массив констант
	public List<string> GetConsts()
	{
		// Reuses one list: each call clears and refills it, so a list returned earlier changes
		// too.
		consts.Clear();
		foreach(string key in Keys)
		{
			consts.Add(key);
		}
		consts.Sort();
		return consts;
	}

	public void GetValues(List<string> AOutList)
	{
		foreach(string v in Values)
		{
			AOutList.Add(v);
		}
	}
}
