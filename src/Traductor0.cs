/*
 * Localized labels for one scene's UI through the SmartLocalization LanguageManager. Start
 * switches to the device language when it is supported, caches the text database and fills most
 * entries of Textos once. The remaining entries are filled on demand by TraducctorRobots,
 * TraducctorSpell, TraducctorBtnGoogle and ActualizartxStoryBoard, which TallerRobots,
 * TallerSpells and StoryBoard call. A language change only refreshes the cached dictionary, so
 * labels keep their text until they are set again.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine.UI;

public class Traductor0 : MonoBehaviour {

	private Dictionary<string, string> currentLanguageValues;
	private List<SmartLocalization.SmartCultureInfo> availableLanguages;
	
	private LanguageManager thisLanguageManager;

	/// <summary>
	/// Indices run from 0 to 32, so the array assigned in the Inspector must hold at least 33 Text
	/// entries. Entries 6, 11, 12, 15 and 32 are left for the on-demand methods.
	/// </summary>
	public Text[] Textos = new Text[5];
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

		// The handler is subscribed here and removed in OnDestroy, so the manager keeps no handler
		// for a destroyed object.
		LanguageManager.Instance.OnChangeLanguage += OnLanguageChanged;

		// Inicio de la actualización de textos en el Juego


		Textos[0].text = thisLanguageManager.GetTextValue ("Menu.Titulo.Niveles");
		Textos[1].text = thisLanguageManager.GetTextValue ("Confi.Titulo");

		Textos[2].text = thisLanguageManager.GetTextValue ("Config.Silenciar1");
		Textos[3].text = thisLanguageManager.GetTextValue ("Config.Silenciar2");
		Textos[4].text = thisLanguageManager.GetTextValue ("Config.Zoom");

		Textos[5].text = thisLanguageManager.GetTextValue ("Config.I.Camara");

		Textos[23].text = thisLanguageManager.GetTextValue ("Marks.Titulo");
		Textos[7].text = thisLanguageManager.GetTextValue ("Marks.Logros");
		Textos[24].text = thisLanguageManager.GetTextValue ("Marks.Ranking");

		Textos[8].text = thisLanguageManager.GetTextValue ("General.Seleccionar");
		Textos[9].text = thisLanguageManager.GetTextValue ("General.Robots");
		Textos[10].text = thisLanguageManager.GetTextValue ("General.Ayudas");
		Textos [13].text = thisLanguageManager.GetTextValue ("General.Precio") + ":";
		Textos [14].text = thisLanguageManager.GetTextValue ("General.Comprar");
		// Two price labels and two buy labels get the same keys: 13 and 16 with a trailing colon,
		// and 14 and 17 plain.
		Textos [17].text = thisLanguageManager.GetTextValue ("General.Comprar");
		Textos [16].text = thisLanguageManager.GetTextValue ("General.Precio") + ":";

		Textos[18].text = thisLanguageManager.GetTextValue ("Confirmar.Titulo");
		Textos[19].text = thisLanguageManager.GetTextValue ("Confirmar.Salir");

		Textos[20].text = thisLanguageManager.GetTextValue ("Anuncio.Titulo");
		// The advert text joins the translated sentence, the price from Variables.PrecioAnuncio
		// and the text under General.Lingotes. With a price of 5, it ends with "5 " followed by
		// that text.
		Textos[21].text = thisLanguageManager.GetTextValue ("Anuncio.Texto")+Variables.PrecioAnuncio.ToString()+" "+
						  thisLanguageManager.GetTextValue ("General.Lingotes");

		Textos[22].text = thisLanguageManager.GetTextValue ("Robot.Velocidad")+":";

		Textos[25].text = thisLanguageManager.GetTextValue ("EULA.Titulo");
		Textos[26].text = thisLanguageManager.GetTextValue ("EULA");

		Textos[27].text = thisLanguageManager.GetTextValue ("Recomendar.Aviso");
		Textos[28].text = thisLanguageManager.GetTextValue ("Recomendar.Norecordar");
		Textos[29].text = thisLanguageManager.GetTextValue ("Recomendar.Mastarde");
		Textos[30].text = thisLanguageManager.GetTextValue ("Recomendar.Valorar");

		Textos[31].text=thisLanguageManager.GetTextValue ("New.Navidad");

	}
	public void TraducctorRobots(int ID){
		// Keys are built from the robot ID, so robot 2 reads Robot.Nombre2 and Robot.Des2.
		Textos [11].text = thisLanguageManager.GetTextValue ("Robot.Nombre" + ID);
		Textos [12].text = thisLanguageManager.GetTextValue ("Robot.Des" + ID);
	}
	public void TraducctorSpell(int ID){
		Textos [15].text = thisLanguageManager.GetTextValue ("Spell" + ID);
	}
	public void TraducctorBtnGoogle(){
		// Entry 6 offers to disconnect when the player is signed in, and to sign in with Google
		// otherwise.
		if (Social.localUser.authenticated) {
			Textos [6].text = thisLanguageManager.GetTextValue ("Config.Desconectar");
		} else {
			Textos [6].text = thisLanguageManager.GetTextValue ("Loging.IniciarGoogle");
		}
	}

	public void ActualizartxStoryBoard(int Escena){
		// Scene 3, for example, reads the key Story.3.
		Textos [32].text = thisLanguageManager.GetTextValue ("Story."+Escena);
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
		if (LanguageManager.HasInstance) LanguageManager.Instance.OnChangeLanguage -= OnLanguageChanged;
	}
}
