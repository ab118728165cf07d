/*
 * Runs the startup screen. It sets up analytics, the shared AutoSave and Google Play Games, and
 * copies saved progress from PlayerPrefs into the static Variables. It then either loads scene "0"
 * or waits for the player to choose how to start. The "Google" preference picks the path: 1 tries
 * sign-in and the cloud save, 0 plays locally, and no key means first launch. Every exit goes
 * through carga after a short Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logging : MonoBehaviour {
	
	public GameObject btnSinConGoogle;
	public GameObject btnCargarPartida;
	public GameObject btnComenzarConGoogle;
	public GameObject txCargando;
	private AutoSave Save;
	private GoogleAnalyticsV3 googleAnalytics;
	public LevelDatabase DBLevels;
	public RobotDatabase DBRobots;
	public UISpellDatabase DBSpells;
	public GameObject Canvas;
	private TraductorLoging Textos;
	private int Intentos;

	// Use this for initialization
	void Awake () {
		// Both lookups need an object tagged "GuardarJuego" with these components in its children.
		googleAnalytics = GameObject.FindGameObjectWithTag ("GuardarJuego").GetComponentInChildren<GoogleAnalyticsV3>();
		Save = GameObject.FindGameObjectWithTag ("GuardarJuego").GetComponentInChildren<AutoSave> ();
		Textos = GetComponent<TraductorLoging>();
		googleAnalytics.StartSession();
		googleAnalytics.LogScreen("Inicio");
		// Activating the configured platform makes it Social.Active, which Empieza casts back and
		// the Social.localUser calls use.
		GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder ()
			.EnableSavedGames ().Build (); 
		GooglePlayGames.PlayGamesPlatform.InitializeInstance (config);
		GooglePlayGames.PlayGamesPlatform.Activate ();
		actualizarbotones ();
	}

	void Start (){
		Empieza ();
	}
	 
	/// <summary>
	/// Local data is loaded first, so a failed or skipped sign-in still leaves Variables filled
	/// from PlayerPrefs.
	/// </summary>
	private void Empieza(){
		CargarPartida ();
		if (PlayerPrefs.HasKey ("Google") && PlayerPrefs.GetInt ("Google") == 1) {
			if(Intentos == 0){Textos.Cargando("Carga.Logeando",Intentos);}
			((GooglePlayGames.PlayGamesPlatform)Social.Active).Authenticate((bool success) => {
				if (success) {
					Textos.Cargando("Carga.Cargando",0);
					Save.LoadAutoSave();
				    Invoke ("carga", 0.01f);
				} else {
				    Textos.Cargando("Carga.Cargando",0);
					Invoke ("carga", 0.01f);
				}
			}, true);
		} else if(!PlayerPrefs.HasKey ("Google")) {
			PlayerPrefs.SetInt("RecomendacionDia",System.DateTime.Now.Day);
			Invoke ("PrimeraVez", 0.5f);
		}
		else{
			Textos.Cargando("Carga.Cargando",0);
			Invoke ("carga", 0.01f);
		}	
	}

	private void PrimeraVez(){
		Canvas.BroadcastMessage ("Cambia", 1);
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	public void ConectarGoogle(){
		if(!Social.localUser.authenticated) {
			Textos.Cargando("Carga.Logeando",0);
			txCargando.SetActive(true);
			Social.localUser.Authenticate((bool success) => {
				Debug.Log(success);
				if(success){
					txCargando.SetActive(false);
					actualizarbotones();
				}	
				else{
				    Invoke ("carga", 0.01f);
				}
			});
		}
		// Runs right after the sign-in call, so the text becomes "Carga.Cargando" whether or not a
		// sign-in was started.
		Textos.Cargando("Carga.Cargando",0);
	}

	/// <summary>
	/// Signed-in players see the two Google buttons; everyone else sees only the
	/// play-without-Google button.
	/// </summary>
	private void actualizarbotones(){
		if(Social.localUser.authenticated){
			btnSinConGoogle.SetActive(false);
			btnComenzarConGoogle.SetActive(true);
			btnCargarPartida.SetActive(true);
		}
		else{
			btnSinConGoogle.SetActive(true);
			btnComenzarConGoogle.SetActive(false);
			btnCargarPartida.SetActive(false);
		}
	}

	public void btn_JugarSinGoogle(){
		txCargando.SetActive (true);
		PlayerPrefs.SetInt ("Google", 0);
		googleAnalytics.LogEvent(new EventHitBuilder()
		                         .SetEventCategory("Cargar")
		                         .SetEventAction("SinGoogle"));
		CargarPartida ();
		Invoke ("carga", 0.01f);
	}

	public void btn_CargarGoogle(){
		txCargando.SetActive(true);
		PlayerPrefs.SetInt ("Google", 1);
		if(!Social.localUser.authenticated){
			// The event is logged and the cloud save requested whatever the sign-in result is.
			Social.localUser.Authenticate((bool success) => {
				googleAnalytics.LogEvent(new EventHitBuilder()
				                         .SetEventCategory("Cargar")
				                         .SetEventAction("ConGoogle")
				                         .SetEventValue(1));
				Save.LoadAutoSave();
				Invoke ("carga", 0.01f);
			});
		}
		else{
			Save.LoadAutoSave();
			Invoke ("carga", 3);
		}
	}
	public void carga () {
		Application.LoadLevel ("0");
	}

	public void btn_ComenzarConGoogle(){
		txCargando.SetActive(true);
		PlayerPrefs.SetInt ("Google", 1);
		googleAnalytics.LogEvent(new EventHitBuilder()
		                         .SetEventCategory("Empezar")
		                         .SetEventAction("ConGoogle")
		                         .SetEventValue(0));
		AutoSave.isSaveNeeded = true;
		Invoke ("carga", 0.01f);
	}

	/// <summary>
	/// Counters with no key keep their current Variables value, and level marks default to 0, which
	/// the marks board treats as no record. With three levels the keys read are MLevel0 to MLevel2.
	/// </summary>
	public void CargarPartida(){
		if(PlayerPrefs.HasKey("Nivelescompletados"))
		{Variables.Nivelescompletados = PlayerPrefs.GetInt("Nivelescompletados");}
		if(PlayerPrefs.HasKey("Lingotes"))
		{Variables.Lingotes = PlayerPrefs.GetInt("Lingotes");}
		Variables.Marks = new float[DBLevels.GetLength()];
		for(int a = 0; a < DBLevels.GetLength(); a++)
		{if(PlayerPrefs.HasKey("MLevel"+a)){Variables.Marks[a] = PlayerPrefs.GetFloat("MLevel"+a);}
		else{Variables.Marks[a] = 0;}}
		if(PlayerPrefs.HasKey("IDRobot")){Variables.IDRobot = PlayerPrefs.GetInt("IDRobot");}
		// Robot 0 is always unlocked; any other robot is unlocked only if its key exists and
		// equals 0, so a missing key means locked.
		Variables.RobotsBloqueados = new bool[DBRobots.GetLength()];
		Variables.RobotsBloqueados[0] = false;
		for(int a = 1; a < DBRobots.GetLength(); a++){
		if(PlayerPrefs.HasKey("Robot"+a) && PlayerPrefs.GetInt("Robot"+a) == 0){Variables.RobotsBloqueados[a] = false;}
		else{Variables.RobotsBloqueados[a] = true;}}
		if(PlayerPrefs.HasKey ("IDSpell")) {Variables.IDSpell = PlayerPrefs.GetInt ("IDSpell");}
		Variables.Cantidades = new int[DBSpells.GetLength()];
		Variables.Cantidades [0] = 1;
		for(int a = 1; a < DBSpells.GetLength(); a++){
			if(PlayerPrefs.HasKey ("Spell"+a)){Variables.Cantidades[a] = PlayerPrefs.GetInt ("Spell"+a);}
			else{Variables.Cantidades[a] = 0;	
			}}
		// GetInt returns 0 for a missing key, so these settings default to false; any nonzero
		// value reads as true.
		if (PlayerPrefs.GetInt ("Mute1") == 0) {
			Variables.Mute1 = false;
		} else {
			Variables.Mute1 = true;
		}
		if (PlayerPrefs.GetInt ("Mute2") == 0) {
			Variables.Mute2 = false;
		} else {
			Variables.Mute2 = true;
		}
		if (PlayerPrefs.GetInt ("Zoom") == 0) {
			Variables.Zoom = false;
		} else {
			Variables.Zoom = true;
		}
		if (PlayerPrefs.GetInt ("InvertirCamara") == 0) {
			Variables.InvertirCamara = false;
		} else {
			Variables.InvertirCamara = true;
		}
	}
}
