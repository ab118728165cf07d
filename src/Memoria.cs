/*
 * Runs the main menu. On Start it picks an ads game ID, shows the paid-ad button once ads are
 * ready, fills the ingot and Google buttons, and schedules the rating prompt. Progress lives in
 * the static Variables, and GuardarJuego writes all of it to PlayerPrefs under the keys
 * Logging.CargarPartida reads. The ad reward and share methods change Variables before calling it.
 * Screen changes go through "Cambia" messages to the canvas, paired with messages that remove or
 * rebuild the 3D robot.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Memoria : MonoBehaviour {

	string msg = string.Empty;
	const string PLAYSTORE_ADDRESS = "https://play.google.com/store/apps/details?id=es.Welmerel.ThiefRobot";
	const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	public Traductor0 Textos;

	public GameObject btnLogros;
	public GameObject btnRanking;
	public GameObject btnNoRecordar;

	public Text txLingotes;
	public CanvasGroup Main;
	public GameObject Canvas;
	private GoogleAnalyticsV3 googleAnalytics;
	public LevelDatabase DBLevels;
	public RobotDatabase DBRobots;
	public UISpellDatabase DBSpells;
	public GameObject btnAnuncioPago;
	public GameObject AnuncioNavidad;

	private bool Compartido;

	void Start () {
		googleAnalytics = GameObject.FindGameObjectWithTag ("GuardarJuego").GetComponentInChildren<GoogleAnalyticsV3>();
		googleAnalytics.LogScreen("Pantalla Principal");
		string Codigo;
		// Alternates the two game IDs on successive runs: a missing key or 1 uses the first and
		// stores 0, while a stored 0 uses the second and stores 1.
		if(PlayerPrefs.HasKey("Anuncio") == false || PlayerPrefs.GetInt ("Anuncio") == 1) {
			Codigo = "YOUR_UNITY_ADS_GAME_ID_1";
			PlayerPrefs.SetInt ("Anuncio", 0);
			Debug.Log ("AnunciosWelmerel");
		}
		else{
			Codigo = "YOUR_UNITY_ADS_GAME_ID_2";
			PlayerPrefs.SetInt ("Anuncio", 1);
			Debug.Log ("AnunciosRenrizo");
		} 
		InicializaAnuncio(Codigo);
		ActualizarbtnAnuncioPago ();
		ActualizaDatos ();
		Invoke ("Recomendacion", 0.5f);
		// Sharing unlocks robot 3, and once it is unlocked the AnuncioNavidad object is hidden.
		if (Variables.RobotsBloqueados [3] == false) {
			AnuncioNavidad.SetActive (false);
		}
		googleAnalytics.LogScreen("Menu Principal");
	}

	private void InicializaAnuncio(string Codigo){
		Advertisement.Initialize (Codigo);
	}
	private void Recomendacion() {
		btnNoRecordar.SetActive (true);
		// Compares day-of-month numbers only. A stored 5 with today 8 gives 3, so the prompt shows
		// unless either rating button has set Recomendar.
		int Dia = System.Math.Abs (PlayerPrefs.GetInt ("RecomendacionDia") - System.DateTime.Now.Day);
		if (Dia >= 2 && !PlayerPrefs.HasKey("Recomendar")) {
			Canvas.BroadcastMessage("Cambia",10);
			gameObject.BroadcastMessage("EliminarRobot");
		}
	}

	/// <summary>
	/// Reschedules itself once a second until ads report ready, keeping the button hidden
	/// meanwhile.
	/// </summary>
	private void ActualizarbtnAnuncioPago(){
		if (Advertisement.IsReady()) {
			btnAnuncioPago.SetActive(true);
		} else {
			btnAnuncioPago.SetActive(false);
			Invoke("ActualizarbtnAnuncioPago",1);
		}
	}

	void Update () {
		// Escape on the visible main panel (alpha 1) switches to screen 7 and removes the robot.
		// Escape anywhere else returns to screen 1 and rebuilds the robot.
		if (Input.GetKeyDown(KeyCode.Escape) && Main.alpha == 1) {
			Canvas.BroadcastMessage("Cambia",7);
			gameObject.BroadcastMessage("EliminarRobot");
		}
		else if(Input.GetKeyDown(KeyCode.Escape)){
			Canvas.BroadcastMessage("Cambia",1);
			gameObject.BroadcastMessage("MostrarRobotSeleccionado");
		}
	}
	
	public void Salir()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Both buttons are hidden first. Achievements need a signed-in user, and the ranking also
	/// needs at least 18 completed levels.
	/// </summary>
	public void ActualizaDatos() {
		txLingotes.text = Variables.Lingotes.ToString ();
			btnRanking.SetActive (false);
			btnLogros.SetActive (false);
			if (Social.localUser.authenticated) {
				btnLogros.SetActive (true);
			if(Variables.Nivelescompletados >= 18){
				btnRanking.SetActive (true);
				}
		}
	}
	
	/// <summary>
	/// Toggles the session. Signing in stores Google=1 and refreshes the buttons after 3 seconds.
	/// Signing out deletes the key, so the next launch takes the first-launch path in Logging.
	/// </summary>
	public void ConectarGoogle () {
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate ((bool success) => {
				Debug.Log ("Logueado:" + success);
				Invoke ("ActualizaDatos", 3f);
				PlayerPrefs.SetInt("Google",1);
				Canvas.GetComponentInChildren<SettingManaguer>().ActualizaValores();
			});
		} else {
			((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
			Canvas.GetComponentInChildren<SettingManaguer>().ActualizaValores();
			ActualizaDatos();
			PlayerPrefs.DeleteKey("Google");
		}
	}

	public void Btn_NoRecordar(){
		PlayerPrefs.SetInt ("Recomendar", 0);
	}
	
	public void Btn_Mastarde(){
		PlayerPrefs.SetInt("RecomendacionDia",System.DateTime.Now.Day);
	}

	public void Btn_Valorar (){
		PlayerPrefs.SetInt ("Recomendar", 1);
		Application.OpenURL(PLAYSTORE_ADDRESS);
	}

	public void Btn_Logros(){
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		} else {
			ConectarGoogle();
		}
	}

	public void Btn_Ranking(){
		if (Social.localUser.authenticated) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		} else {
			ConectarGoogle();
		}
	}

	public void Btn_AnuncioPago(){
		// The reward is added right after Show is called, then saved locally and flagged for
		// AutoSave.
		if(Advertisement.IsReady()){
			Advertisement.Show();
			Variables.Lingotes += Variables.PrecioAnuncio;
			AutoSave.isSaveNeeded = true;
			GuardarJuego();
		}
	}


	public void GuardarJuego() {
		// Robots are written as 1 when locked and 0 when unlocked, the encoding CargarPartida
		// expects. The robot loop uses the loaded array length, while levels and spells use the
		// database lengths.
		if(Social.localUser.authenticated){AutoSave.isSaveNeeded = true;}
		PlayerPrefs.SetInt ("Nivelescompletados", Variables.Nivelescompletados);
		PlayerPrefs.SetInt ("Lingotes", Variables.Lingotes);
		for(int a = 0; a < DBLevels.GetLength(); a++)
		{PlayerPrefs.SetFloat("MLevel"+a,Variables.Marks[a]);}
		PlayerPrefs.SetInt ("IDRobot", Variables.IDRobot);
		for(int a = 0; a < Variables.RobotsBloqueados.Length; a++){
			if(Variables.RobotsBloqueados[a]){
				PlayerPrefs.SetInt("Robot"+a,1);
			}
			else{
				PlayerPrefs.SetInt("Robot"+a,0);
			}
		}
		PlayerPrefs.SetInt ("IDSpell", Variables.IDSpell);
		for(int a = 0; a < DBSpells.GetLength(); a++)
		{PlayerPrefs.SetInt("Spell"+a, Variables.Cantidades[a]);}
	}

	/// <summary>
	/// Only the first share on this menu instance gives 2 ingots and reports the achievement; later
	/// shares just log and save. Every share unlocks robot 3.
	/// </summary>
	public void ShareToTwitter(string Tag) {
		msg = Textos.Get (Tag);
		msg += " "+PLAYSTORE_ADDRESS;
		Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(msg) + "&lang=" + WWW.EscapeURL(Textos.GetLanguage()));
		if (Compartido == false) {
			Variables.Lingotes += 2;
			PlayerPrefs.SetInt ("Lingotes", Variables.Lingotes);
			if(Social.localUser.authenticated){
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID", 100, (bool success) => {});
			}
			AutoSave.isSaveNeeded = true;
		}
		googleAnalytics.LogEvent("Social", "Twitter", "General", 0);
		Compartido = true;
		Variables.RobotsBloqueados [3] = false;
		GuardarJuego ();
	}
	
	/// <summary>
	/// Builds a feed-dialog URL with each field escaped; the reward and unlock follow the same
	/// rules as ShareToTwitter.
	/// </summary>
	public void ShareToFacebook(string Tag) {
		msg = Textos.Get (Tag);
		string urlToShare = PLAYSTORE_ADDRESS;
		//Share URL
		string nameToShare = "Robot Thief";
		//Share Name
		string captionToShare = Textos.Get("Compartir.Hastag");
		//Share Caption
		string descriptionToShare = msg;
		//Description
		string imageURL = "https://images.example/logo.png"; 
		//Thumbnail
		string redirectURL = "http://www.facebook.com/";
		Application.OpenURL (FACEBOOK_URL +
		                     "?app_id=YOUR_FACEBOOK_APP_ID&link=" + WWW.EscapeURL (urlToShare) +
		                     "&name=" + WWW.EscapeURL (nameToShare) +
		                     "&caption=" + WWW.EscapeURL (captionToShare) +
		                     "&description=" + WWW.EscapeURL (descriptionToShare) +
		                     "&picture=" + WWW.EscapeURL (imageURL) +
		                     "&redirect_uri=" + WWW.EscapeURL(redirectURL));
		if (Compartido == false) {
			Variables.Lingotes += 2;
			PlayerPrefs.SetInt ("Lingotes", Variables.Lingotes);
			if(Social.localUser.authenticated){
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID", 100, (bool success) => {});
			}
			AutoSave.isSaveNeeded = true;
		}
		Compartido = true;
		googleAnalytics.LogEvent("Social", "Facebook", "General", 0);
		Variables.RobotsBloqueados [3] = false;
		GuardarJuego ();
	}
}
