/*
 * Reads the tab-separated Config/Language table at Awake, keying each row by its first cell, and
 * returns an id's text in the current column, or the id itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ConfigDataManager : MonoSingleton<ConfigDataManager>
{
	private Dictionary<string, string[]> languageTable;

	private int languageCount;

	private int languageIndex = 1;

	private void Awake()
	{
		string[] lines = (Resources.Load("Config/Language") as TextAsset).text.Split('\n');
		this.languageCount = lines[0].Split('\t').Length - 1;
		this.languageTable = lines.Skip(1).Where(line => line.Contains('\t')).Select(line => line.TrimEnd('\r').Split('\t')).ToDictionary(row => row[0]);
	}

	public string GetLanguageStrById(string id)
	{
		string[] row;
		return this.languageTable.TryGetValue(id, out row) ? row[this.languageIndex] : id;
	}

	public void SwitchLanguage()
	{
		// Cycles columns 1 to languageCount: with 3 languages, the index goes 1, 2, 3, then back
		// to 1.
		this.languageIndex = this.languageIndex % this.languageCount + 1;
	}
}
