/*
 * Localized texts for a screen of Carga and Loging labels. After the usual LanguageManager setup,
 * Start fills entries 0 to 6 once. Cargando later rewrites the progress text in entries 0 and 7
 * from a key and an optional number, so a caller can show changing progress messages without
 * reloading the other labels.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine.UI;

public class TraductorLoging : MonoBehaviour {
	private Dictionary<string, string> currentLanguageValues;
	private List<SmartLocalization.SmartCultureInfo> availableLanguages;
	
	private LanguageManager thisLanguageManager;
	
	/// <summary>
	/// Indices run from 0 to 7, so the Inspector array needs at least 8 entries. Entry 7 is written
	/// only by Cargando.
	/// </summary>
	public Text[] Textos = new Text[2];
	// Use this for initialization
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
		
		Textos[0].text = thisLanguageManager.GetTextValue ("Carga.Cargando");

		Textos[1].text = thisLanguageManager.GetTextValue ("Logging.Titulo");
		Textos[2].text = thisLanguageManager.GetTextValue ("Loging.texto");
		Textos[3].text = thisLanguageManager.GetTextValue ("Loging.IniciarGoogle");
		Textos[4].text = thisLanguageManager.GetTextValue ("Loging.JugarSinGoogle");
		Textos[5].text = thisLanguageManager.GetTextValue ("Loging.Cargar");
		Textos[6].text = thisLanguageManager.GetTextValue ("Loging.CompenzarGoogle");
	}
	public void Cargando(string clave,int N){
		// An N of 0 shows the translated key alone; any other N is appended after a space. For
		// example, a key whose text is "Loading" with N of 3 shows "Loading 3" in both entries 0
		// and 7.
		if (N == 0) {
			Textos [0].text = thisLanguageManager.GetTextValue (clave );
			Textos [7].text = thisLanguageManager.GetTextValue (clave );
		} else {
			Textos [0].text = thisLanguageManager.GetTextValue (clave )+" "+N;
			Textos [7].text = thisLanguageManager.GetTextValue (clave )+" "+N;
		}
	}
	/// <summary>
	/// Passes any key straight to the manager for the current language.
	/// </summary>
	public string Get(string codigo){
		return thisLanguageManager.GetTextValue (codigo);
	}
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
