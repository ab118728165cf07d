/*
 * Localized labels for another set of UI texts, using the same LanguageManager setup as
 * Traductor0. Start picks the device language if it is supported, caches the text database,
 * subscribes to language changes and fills Textos entries 0 to 13 once. Later language changes
 * update only the cached dictionary. Get and GetLanguage pass lookups and the loaded language name
 * through to the manager.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine.UI;

public class Traductor1 : MonoBehaviour {
	
	private Dictionary<string, string> currentLanguageValues;
	private List<SmartLocalization.SmartCultureInfo> availableLanguages;
	
	private LanguageManager thisLanguageManager;
	
	/// <summary>
	/// Start writes indices 0 to 13, so the Inspector array needs at least 14 entries.
	/// </summary>
	public Text[] Textos = new Text[5];


	void Start () {
		thisLanguageManager = LanguageManager.Instance;
		
		// Attempt to set the system language if supported
		SmartCultureInfo systemLanguage = thisLanguageManager.GetSupportedSystemLanguage();
		
		if (systemLanguage != null)
		{
			// Change the current active language.
			thisLanguageManager.ChangeLanguage(systemLanguage);
		}
		
		if (thisLanguageManager.NumberOfSupportedLanguages > 0)
		{
			currentLanguageValues = thisLanguageManager.RawTextDatabase;
			
			// Get a list of supported language names.
			availableLanguages = thisLanguageManager.GetSupportedLanguages();
		}
		else
		{
			Debug.LogError("No languages are created!, Open the Smart Localization plugin at Window->Smart Localization and create your language!");
		}
		
		LanguageManager.Instance.OnChangeLanguage += OnLanguageChanged;
		
		// Inicio de la actualización de textos en el Juego

		Textos[0].text = thisLanguageManager.GetTextValue ("Interface.Distancia");

		Textos[1].text = thisLanguageManager.GetTextValue ("Fin.Titulo");
		Textos[2].text = thisLanguageManager.GetTextValue ("Fin.Record");
		Textos[3].text = thisLanguageManager.GetTextValue ("General.Planta");
		Textos[4].text = thisLanguageManager.GetTextValue ("General.Nivel");
		Textos[5].text = thisLanguageManager.GetTextValue ("Ayuda.1");

		// Entries 10 and 11 reuse the keys of entries 3 and 4, so both pairs always show the same
		// words.
		Textos[10].text = thisLanguageManager.GetTextValue ("General.Planta");
		Textos[11].text = thisLanguageManager.GetTextValue ("General.Nivel");

		// The prefix "+3 " is fixed; only the word after it comes from the database.
		Textos[6].text = "+3 " + thisLanguageManager.GetTextValue ("General.Lingotes");

		Textos[7].text = thisLanguageManager.GetTextValue ("Carga.Guardando");
		// The colon is appended after lookup, so it is not part of the translated text.
		Textos[8].text = thisLanguageManager.GetTextValue ("Fin.LingotesTotales")+":";
		Textos[9].text = thisLanguageManager.GetTextValue ("Story.7");
		Textos[12].text = thisLanguageManager.GetTextValue ("Mapa.Inicio");
		Textos[13].text = thisLanguageManager.GetTextValue ("Mapa.Meta");
	}
	public string Get(string codigo){
		return thisLanguageManager.GetTextValue (codigo);
	}
	public string GetLanguage(){
		return thisLanguageManager.LoadedLanguage;
	}
	/// <summary>
	/// Gets called when someone uses the change language method to update dictionary
	/// </summary>
	/// <param name="thisLanguageManager">This language manager.</param>
	void OnLanguageChanged(LanguageManager thisLanguageManager)
	{
		currentLanguageValues = thisLanguageManager.RawTextDatabase;
	}
	void OnDestroy()
	{
		// Checks HasInstance first, so unsubscribing does not go through Instance when no manager
		// exists.
		if (LanguageManager.HasInstance) LanguageManager.Instance.OnChangeLanguage -= OnLanguageChanged;
	}
}
