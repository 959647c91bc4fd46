/*
 * Builds three lookup tables that map English text to a chosen language, for anatomy names, system
 * names and interface text, and answers lookups from them. InitService pairs each given
 * translation file line by line with its English counterpart loaded from Resources, so line n of
 * one must translate line n of the other. Each Translate method returns the mapped text, or the
 * input unchanged when there is no entry. Lookups before InitService, or in a table whose file is
 * missing, find nothing and return the input.
 */
using UnityEngine;
using System.Collections.Generic;

public class TranslationService 
{
	private string languageName;
	private Dictionary<string, string> anatomyDict = new Dictionary<string,string>();
	private Dictionary<string, string> anatomySystemDict = new Dictionary<string,string>();
	private Dictionary<string, string> guiDict = new Dictionary<string,string>();


	private Dictionary<string,Dictionary<string,string>> dictList = new Dictionary<string,Dictionary<string,string>>();

	private void OnLanguageSwitch()
	{
		Debug.Log("Languge switched!");
	}

	public void InitService(TextAsset[] dictionaries, string[] anatomySystems, string language)
	{
		

	}

	/// <summary>
	/// Tables are added to, not cleared, so a second call overwrites matching keys and keeps the
	/// rest.
	/// </summary>
	public void InitService(TextAsset dictionary, TextAsset guiDictionary, TextAsset systemDictionary, string language)
	{
		DB.LanguageSwitch += OnLanguageSwitch;

		languageName = language;

		//Parse GUI
		TextAsset resultsGUI = guiDictionary; 
		TextAsset mainGUI = (TextAsset)Resources.Load("Dictionaries/GUI/EnglishGUI", typeof(TextAsset));

		if(resultsGUI != null && mainGUI != null)
		{
			// Lines are split on '\n' only, so a file with Windows line endings keeps a trailing
			// '\r' on each line, and keys must match with it.
			string[] guiResults = resultsGUI.text.Split ("\n"[0]);
			string[] guiMain = mainGUI.text.Split ("\n"[0]);

			// Lines past the end of either file have no pair and are left out; a repeated English
			// line keeps its last translation.
			for(int i = 0; i < guiResults.Length && i < guiMain.Length; i++)
			{
				guiDict[guiMain[i]] = guiResults[i];
				Debug.Log("lines: " + guiMain[i] + "-" + guiResults[i]);
			}
		}

		//Parse Anatomy
		TextAsset anatomyDictResult = dictionary;
		TextAsset anatomyDictMain = (TextAsset)Resources.Load("Dictionaries/English", typeof(TextAsset));

		if(anatomyDictResult != null && anatomyDictMain != null)
		{
			string[] anatomyResultLines = anatomyDictResult.text.Split ("\n"[0]);
			string[] anatomyMainLines = anatomyDictMain.text.Split ("\n"[0]);
			
			// Same line-pairing rule as the GUI tables.
			for(int i = 0; i < anatomyResultLines.Length && i < anatomyMainLines.Length; i++)
			{
				anatomyDict[anatomyMainLines[i]] = anatomyResultLines[i];
			}
		}

		//Parse Anatomy Systems
		TextAsset anatomyDictSystemsResult = systemDictionary;
		TextAsset anatomyDictSystemsMain = (TextAsset)Resources.Load("Dictionaries/Systems/English/Systems", typeof(TextAsset));
		
		if(anatomyDictSystemsResult != null && anatomyDictSystemsMain != null)
		{
			string[] anatomySystemResultLines = anatomyDictSystemsResult.text.Split ("\n"[0]);
			string[] anatomySystemMainLines = anatomyDictSystemsMain.text.Split ("\n"[0]);
			
			for(int i = 0; i < anatomySystemResultLines.Length && i < anatomySystemMainLines.Length; i++)
			{
				anatomySystemDict[anatomySystemMainLines[i]] = anatomySystemResultLines[i];
			}
		}


	}

	/// <summary>
	/// Keys must match exactly, case and whitespace included; e.g. with "Femur" mapped, "femur"
	/// comes back unchanged.
	/// </summary>
	public virtual string Translate(string stringToTranslate)
	{
		if(anatomyDict.ContainsKey(stringToTranslate))
		{
			Debug.Log("contains");
			return anatomyDict[stringToTranslate];
		}
		else
		{
			Debug.Log("does not contain");
			return stringToTranslate;
		}
	}

	public virtual string TranslateAnatomySystemName(string stringToTranslate)
	{
		if(anatomySystemDict.ContainsKey(stringToTranslate))
		{
			Debug.Log("contains");
			return anatomySystemDict[stringToTranslate];
		}
		else
		{
			Debug.Log("does not contain");
			return stringToTranslate;
		}
	}


	public virtual string TranslateInterface(string stringToTranslate)
	{
		if(guiDict.ContainsKey(stringToTranslate))
		{
			Debug.Log("contains");
			return guiDict[stringToTranslate];
		}
		else
		{
			Debug.Log("does not contain");
			return stringToTranslate;
		}
	}
}
