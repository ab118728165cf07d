/*
 * Localized text for a loading screen. After the usual LanguageManager setup, Start shows the
 * loading label and one randomly chosen tip.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine.UI;

public class TraductorCargando : MonoBehaviour {
	private Dictionary<string, string> currentLanguageValues;
	private List<SmartLocalization.SmartCultureInfo> availableLanguages;
	
	private LanguageManager thisLanguageManager;
	
	public Text[] Textos = new Text[2];
	public int NumeroDeConsejos;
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
		// UnityEngine.Random is named in full because System, also imported, has its own Random.
		// The integer Range excludes its upper bound, so with NumeroDeConsejos of 4 the tip key is
		// Carga.Ayuda1, Carga.Ayuda2 or Carga.Ayuda3.
		int NM=UnityEngine.Random.Range (1, NumeroDeConsejos);

		Textos[0].text = thisLanguageManager.GetTextValue ("Carga.Cargando");
		Textos[1].text = thisLanguageManager.GetTextValue ("Carga.Ayuda"+NM);
	}
	/// <summary>
	/// Looks up any other key in the current language.
	/// </summary>
	public string Get(string codigo){
		return thisLanguageManager.GetTextValue (codigo);
	}
	void OnLanguageChanged(LanguageManager thisLanguageManager)
	{
		currentLanguageValues = thisLanguageManager.RawTextDatabase;
	}
	/// <summary>
	/// Unsubscribing here pairs with the subscription made in Start.
	/// </summary>
	void OnDestroy()
	{
		if (LanguageManager.HasInstance) LanguageManager.Instance.OnChangeLanguage -= OnLanguageChanged;
	}
}
