using UnityEngine;
using Google;
using System;
using UnityEngine.UI;
using UnityEngine.Audio;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class InterfaceGame : MonoBehaviour
{
    //Para guardar la base de datos de todos los Niveles
    public LevelDatabase DBLevels;

    public RobotDatabase Robots;

    //Para guardar el Animador del Juego
    public RuntimeAnimatorController ControladorDeAnimacionesJuego;

    //Contralador de la cámara
    public CNCameraFollow Camara;

    //SSi está inicializado el mapa
    public bool MapaInicializado;

    //Posición del Personaje al nacer
    public Vector3 PosIni;

    //Reseteo de panatalla
    public int NumeroReinicio;

    //Objeto para Crear al jugador
    public GameObject GOPlayer;

    //Efecto al nacer
    public GameObject EfectoNacer;

    //Efecto al morir
    public GameObject ExplocionMuerte;

    //Objeto que contiene los jostiks para el movil
    public GameObject goJoysticks;

    //Objeto Texto que se muestra la distancia que nos falta para llegar a la meta
    public Text txDistanciaN;

    //Objeto Texto que se muestra el tiempo que llevamos
    public Text txTiempo;

    //Objeto Texto que se muestra la ganancia
    public Text[] txGanancias;

    //Objeto Texto que se muestra la planta en el HUD
    public Text txPlanta;

    //Objeto Texto que se muestra el nivel el el HUD
    public Text txNivel;

    //Objeto Texto que se muestra la planta en el mapa
    public Text txPlantaMapa;

    //Objeto Texto que se muestra el nivel en el mapa
    public Text txNivelMapa;

    //Objeto Texto que se muestra el total de lingotes en el HUD
    public Text txTotalLingotes;

    //Objeto Boton para cerrar el mapa
    public GameObject btnCerrarMapa;

    //Obejeto Texto para que muestre sguardando (Solo cuando es necesario)
    public GameObject txGuardando;

    //Objeto Texto que muestra el tiempo en las estadisticas del final
    public Text StatsTiempo;

    //Objeto Texto que muestra el tope de tiempo en las estadisticas del final
    public Text StatsTiempoMax;

    //Objeto Texto y botón de record
    public GameObject Record;

    //Objeto Botón de siguiente nivel
    public GameObject BotonSiguiente;

    //Objeto Botón de siguiente nivel (Para End)
    public GameObject BotonEND;

    //Objeto Botón de Atrás al menú
    public Button BotonSalir;

    //Objeto Botón de volver a empezar
    public Button BotonVolveraEmpezar;

    //Música para el End
    public AudioSource SonidoEnd;

    //SOnidos de los modos soundVolume
    public AudioMixerSnapshot[] ModosSonoros;

    //Animador del mapa
    public Animator AnimacionMapa;

    //Imagen donde se muestra el mapa
    public Image Mapa;

    //Imgene de los mapas
    public Sprite[] imgMapas;

    //Rango de niveles para distintos mapas
    public int[] NivelRango;

    //Objeto Meta
    public Transform meta;

    //Obeto Player
    public Transform Player;

    //Obeto del escudo
    public bool TieneEscudo;

    //Sistema de analíticas
    GoogleAnalyticsV3 googleAnalytics;

    //BD de los textos
    Traductor1 Textos;

    Animator Animaciones;

    float tiempo;

    float velocidadIni;

    GameSpell GS;

    bool Muriendo;

    //Anuncio de intersticial
    GoogleMobileAds.Api.InterstitialAd interstitial;

    //3 Estrellas
    bool TresEstrellas;

    string msg = string.Empty;

    string Etiqueta = string.Empty;

    bool Compartido;

    //Para acceder desde esta clase a los addres
    const string PLAYSTORE_ADDRESS = "https://play.google.com/store/apps/details?id=es.Welmerel.ThiefRobot";
    const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

    //Las ganancias calculadas para los tres posibles resultados
    int[] Ganancias = new int[3];

    //Al empezar la escena
    void Start()
    {
        //Asignación de gameObjects necesarios
        googleAnalytics = GameObject.FindGameObjectWithTag("GuardarJuego").GetComponentInChildren<GoogleAnalyticsV3>();
        // GS and Textos live on the same tagged object; Update, Muere and the share methods
        // dereference them without checks.
        GS = GameObject.FindGameObjectWithTag("GeneralScrip").GetComponent<GameSpell>();
        Textos = GameObject.FindGameObjectWithTag("GeneralScrip").GetComponent<Traductor1>();
        Animaciones = GetComponent<Animator>();
        //Enviar el contador ANALYTICS de que el jugador ha jugado
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName(DBLevels.GetByID(Variables.NivelEnJuego - 1).Planta.ToString() + "-"
                                                                      + DBLevels.GetByID(Variables.NivelEnJuego - 1).Nivel.ToString()));

        //Inicializar las variables necersarias del Hud de juego
		txNivel.text = DBLevels.GetByID(Variables.NivelEnJuego - 1).Nivel.ToString();
        txPlanta.text = DBLevels.GetByID(Variables.NivelEnJuego - 1).Planta.ToString();
        txNivelMapa.text = DBLevels.GetByID(Variables.NivelEnJuego - 1).Nivel.ToString();
        txPlantaMapa.text = DBLevels.GetByID(Variables.NivelEnJuego - 1).Planta.ToString();

        //Inicializar la barra de tiempo a 0
        tiempo = 0;

        //Cambiar el tipo de mapa
        AnimacionMapa.SetFloat("Nivel", (Variables.NivelEnJuego - 1));

        // Every range whose start is at or below the current level overwrites the sprite, so the
        // last match wins. NivelRango must be ascending and match imgMapas index for index.
        for (int i = 0; i < NivelRango.Length; i++)
        {
            if (Variables.NivelEnJuego >= NivelRango[i])
            {
                //Cambiar el mapa al rango correspondiente
                Mapa.sprite = imgMapas[i];
            }
        }


        loadNewAd();

        //Cargar musica
        if (!Variables.Mute1 && !Variables.Mute2)
        {
            // The four mute flag combinations pick snapshots 0 to 3 in order: neither muted, only
            // Mute1, only Mute2, both. ModosSonoros needs at least four entries.
            ModosSonoros[0].TransitionTo(1);
        }
        else if (Variables.Mute1 && !Variables.Mute2)
        {
            ModosSonoros[1].TransitionTo(1);
        }
        else if (!Variables.Mute1 && Variables.Mute2)
        {
            ModosSonoros[2].TransitionTo(1);
        }
        else
        {
            ModosSonoros[3].TransitionTo(1);
        }

        // The " +3" is fixed display text beside the stored ingot total; it is not added to
        // Variables.Lingotes here.
        txTotalLingotes.text = Variables.Lingotes.ToString() + " +3";

        //Abrir Hud
        BroadcastMessage("Cambia", 1);

        //Nace al jugador
        nace();
    }


    //Cargar Intersticial
    private void loadNewAd()
    {
        //Si no existe realmente la variable de intersticial. la crea
        if (interstitial == null)
        {
            interstitial = new GoogleMobileAds.Api.InterstitialAd("/YOUR_NETWORK_ID/YOUR_AD_UNIT_ID");
        }
        
        //Prepara la solicitud para cargar el intersticial
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        //Carga el intersticial
        interstitial.LoadAd(request);
    }


    //Mostrar intersticial
    private void showAd()
    {
        // An interstitial shows at most once every 120 seconds. TiempoADS of zero means none has
        // been shown yet. Because it sits in Variables, the gap is measured across scene reloads.
        if (Math.Abs(Variables.TiempoADS - Time.time) > 120 || Variables.TiempoADS == 0)
        {
            if (interstitial != null && interstitial.IsLoaded())
            {
                // The timestamp is taken only when an ad actually shows, so a failed load does not
                // start the 120 second wait.
                Variables.TiempoADS = Time.time;
                interstitial.Show();
                // An interstitial is shown once, so a new request is made straight away for the
                // next death or win.
                loadNewAd();
            }
        }
    }

    //En cada fotograma
    void Update()
    {
        //Si pulsamos el botón de pausa del android
        if (Input.GetKeyDown(KeyCode.Escape) && !Variables.Pausa)
        {
            // The check on Variables.Pausa keeps a second Escape from pausing again while already
            // paused.
            Pausa(true);
            BroadcastMessage("Cambia", 3);
        }

        // While paused, the timer stops and no respawn or goal lookup runs, on top of timeScale
        // being zero.
        if (!Variables.Pausa)
        {
            //Comprobar que el personajek, está creado
            if (MapaInicializado && Player == null)
            {
                // A missing player after the map is ready means the player object was destroyed,
                // so it is recreated.
                nace();
            }
            //Comprobar que el objeto meta está creado
            else if (MapaInicializado && meta == null)
            {
                // FindGameObjectWithTag returns null when no goal exists yet, and reading
                // .transform then throws. The catch keeps polling each frame until the goal
                // appears.
                try
                {
                    meta = GameObject.FindGameObjectWithTag("Meta").transform;
                }
                catch (Exception e)
                {
                    Debug.Log("No encuentra meta. - " + e);
                }
            }
            else if (MapaInicializado)
            {
                //La distancia que queda es la distancia en objetos. restamos 3 de tolerancia.
                int distancia = (int)Vector3.Distance(Player.position, meta.position) - 3;
                // The cast truncates before the 3 metre tolerance is subtracted, so 10.7 m shows
                // as "7m". Near the goal the value can go negative.
                txDistanciaN.text = distancia.ToString() + "m";
            }

            //Contar el tiempo en el HUD
            tiempo += Time.deltaTime;
            // The localized "General.Segundos" text must contain a {0} placeholder for the whole
            // seconds.
            txTiempo.text = String.Format(Textos.Get("General.Segundos"), tiempo.ToString("F0"));
        }
    }


    //Función que cre al personaje
    void nace()
    {
        //Si el personaje no ha sido instanciado en el inicio de escena
        if (Player == null)
        {
            //Creación del personaje
            GameObject PJ = Instantiate(GOPlayer);

            // The visual robot comes from the database entry for the selected robot; its speed is
            // applied to the controller below.
            GameObject Robot = Instantiate(Robots.GetByID(Variables.IDRobot).Robot);

            Robot.transform.position = PosIni;
            PJ.transform.position = PosIni;

            // The robot is parented before its local scale is reset. That makes it inherit the
            // half scale of PJ, so the robot ends up at half size in the world.
            Robot.transform.SetParent(PJ.transform);

            Robot.transform.localScale = Vector3.one;
            PJ.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

            // The listener is added to the spawned player, so audio is heard from the player's
            // position.
            PJ.AddComponent<AudioListener>();

            Camara.targetObject = PJ.transform;
            Robot.GetComponentInChildren<Animator>().runtimeAnimatorController = ControladorDeAnimacionesJuego;

            //Activar mecánicas del personaje
            PJ.GetComponent<ThidPersonController>().enabled = true;
            PJ.GetComponent<ThidPersonController>().MovementSpeed = Robots.GetByID(Variables.IDRobot).Velocidad;

            //Efecto al aparecer
            Instantiate(EfectoNacer, PosIni + new Vector3(0, 0.5f, 0), Quaternion.identity);

            //Activación de la cámara
            Camara.enabled = true;

            // The starting speed is kept so a respawn can undo any speed change made during play.
            velocidadIni = PJ.GetComponent<ThidPersonController>().MovementSpeed;

            //Luego el player será el personaje
            Player = PJ.transform;
        }
        else
        {
            //si ya está creado, le devolvemos a la posición inicial
            Player.position = PosIni;

            //Efecto al aparecer
            Instantiate(EfectoNacer, PosIni + new Vector3(0, 0.5f, 0), Quaternion.identity);

            // On respawn the speed is restored and the pause is lifted. Muriendo is cleared here,
            // which allows Muere to run again.
            Player.GetComponent<ThidPersonController>().MovementSpeed = velocidadIni;
            // This respawn path is reached through Invoke in Muere and through VolverEmpezar.
            Pausa(false);
            Muriendo = false;
        }
    }


    //Función que cierra el mapa y habre el HUD y controla la pausa del juego
    public void CerrarMapa()
    {
        //Abrir Hud
        BroadcastMessage("Cambia", 1);
        Pausa(false);
    }


    //Función que muestra el mapa y cierra el HUD y controla la pausa del juego
    public void MostrarMapa()
    {
        //Abrir mapa
        BroadcastMessage("Cambia", 4);

        //Mostrar el botón de cerrar
        btnCerrarMapa.SetActive(true);

        Pausa(true);
    }


    //Función par acerrar el juego y devolver al menú General
    public void MenuPrincipal()
    {
        Pausa(false);
        // Scene "0" is loaded by name. The pause is cleared first because timeScale persists
        // across scene loads.
        Application.LoadLevel("0");
    }


    //Para volver al menú general desde el win final
    public void MenuPrincipalFINAL()
    {
        // Invoke runs on scaled time, so this only fires while timeScale is not zero. END clears
        // the pause before this is used.
        Invoke("MenuPrincipal", 1f);
    }


    //Función para Resetear la escena del juego
    public void VolverACargarPantalla()
    {
        Pausa(false);
        // Scene "1" is reloaded after unpausing, since a frozen timeScale would carry into the new
        // scene.
        Application.LoadLevel("1");
    }


    //Función si el personaje es destruido
    public void Muere(bool EvitarEscudo)
    {
        // Muriendo blocks repeated hits in the same death from exploding or respawning twice. It
        // stays set until nace resets it.
        if (Muriendo == false)
        {
            Muriendo = true;

            //Si el jugador no tiene escudo, o pide a muerte súbita
            if (EvitarEscudo || TieneEscudo == false)
            {
                //Logro
                if (Social.localUser.authenticated)
                {
                    //Logro Elefante
                    PlayGamesPlatform.Instance.IncrementAchievement("CgkI6K773o0MEAIQCA", 1, (bool success) => { });
                }

                //Enviar el contador ANALYTICS de la muerte del jugador
                googleAnalytics.LogEvent("Level", "Died", Variables.NivelEnJuego.ToString(), Convert.ToInt64(tiempo));
                
                //Efecto de explosión al morir
                Instantiate(ExplocionMuerte, Player.position, Quaternion.identity);

                // The game is not paused during the 0.3 second delay, so the scaled time Invoke
                // fires. The explosion uses Player.position before the respawn moves it.
                GS.LimpiarSpell();
                Invoke("nace", 0.3f);
                showAd();
            }
            else if (TieneEscudo == true)
            {
                // The shield absorbs one hit. Muriendo is cleared at once so the next hit is
                // handled normally.
                GS.EliminarEscudo();
                Muriendo = false;
            }
        }
    }


    //Función para volver a empezar el nivel
    public void VolverEmpezar()
    {
        // The timer is reset and nace takes the existing-player branch: reposition, restore speed,
        // unpause.
        NumeroReinicio += 1;

        //Reiniciar la variable de tiempo
        tiempo = 0;

        //Hacer nacer al jugador como si no lo conociéramos.
        nace();

        //Cerrar el final y abrir el Hud
        BroadcastMessage("Cambia", 1);
        Record.SetActive(false);
    }


    //Función para ir al siguiente nivel
    public void Siguiente()
    {
        //Ir al siguiente nivel
        Variables.NivelEnJuego += 1;

        //Si es el último nivel del juego, quedarse en el último
        if (Variables.NivelEnJuego > DBLevels.GetLength())
        {
            // The level is clamped to the last one, so Siguiente on the final level replays it.
            Variables.NivelEnJuego = DBLevels.GetLength();
        }

        Pausa(false);

        //Cargar la pantalla de carga
        Application.LoadLevel("Cargando");
    }


    //Función para pausar el juego
    public void Pausa(bool P)
    {
        Variables.Pausa = P;

        //Si se activa la pausa. Congela el tiempo
        if (P)
        {
            // A timeScale of zero also freezes Time.deltaTime, scaled Invoke calls and Animators
            // that run on scaled time.
            Time.timeScale = 0;

            //Ocultar el Joystick
            goJoysticks.SetActive(false);
        }
        else //Descongela el tiempo
        {
            Time.timeScale = 1;

            //Habilitar el Joystick
            goJoysticks.SetActive(true);
        }
    }


    //Función para mostrar el final del juego
    public void END()
    {
        //Mostrar UI del fnal del último nivel
        BroadcastMessage("Cambia", 8);
        // The pause set by win1 is lifted so the end screen and the delayed MenuPrincipal can run.
        Pausa(false);

        //Poner la música despues de escribir
        if (SonidoEnd != null && SonidoEnd.isActiveAndEnabled)
        {
            SonidoEnd.Play();
        }   
    }


    //El juego se gana
    public void win1()
    {
        // The pause freezes the timer, so tiempo below is the final level time.
        Pausa(true);

        //Calcular las ganancias
        Ganancias[0] = DBLevels.GetByID(Variables.NivelEnJuego - 1).Ganancia;
        // The three rewards are 100%, 80% and 50% of the level's Ganancia, truncated. For example,
        // 25 gives 25, 20 and 12.
        Ganancias[1] = (int)(DBLevels.GetByID(Variables.NivelEnJuego - 1).Ganancia * 0.8f);
        Ganancias[2] = (int)(DBLevels.GetByID(Variables.NivelEnJuego - 1).Ganancia * 0.5f);

        //Mostrar las ganancias
        txGanancias[0].text = Ganancias[0].ToString();
        txGanancias[1].text = Ganancias[1].ToString();
        txGanancias[2].text = Ganancias[2].ToString();

        //Enviar el contador ANALYTICS de que el jugador ha ganados
        googleAnalytics.LogEvent("Level", "Win", Variables.NivelEnJuego.ToString(), Convert.ToInt64(tiempo));

        //Mostrar el fin de juego
        BroadcastMessage("Cambia", 2);

		// The silent sign-in is only attempted if the player has opted in, stored as PlayerPrefs
		// "Google" equal to 1.
		if (!Social.localUser.authenticated && (PlayerPrefs.HasKey("Google")) && (PlayerPrefs.GetInt("Google") == 1))
		{
			//Si no está logeado y tiene las puertas para google, pues le pide que se loguee para guardad sus datos.
			Social.localUser.Authenticate((bool success) =>
			                             {});
		}

        //GAA 

        msg = Textos.Get("Compartir.Ganar");
        // msg and Etiqueta start as the plain win values and are overwritten by later, more
        // specific results. The last match decides: three stars, then record, then end of game.
        Etiqueta = "Resultado";

        //Ganancias
        txGanancias[3].text = Variables.Lingotes.ToString();

        //actualizar los botones (si es el último mapa hay que mostrar el END)

        if (Variables.NivelEnJuego == DBLevels.GetLength())
        {
            // On the final level only the END button is offered. Exit and restart are hidden.
            BotonSiguiente.SetActive(false);
            BotonEND.SetActive(true);
            BotonSalir.gameObject.SetActive(false);
            BotonVolveraEmpezar.gameObject.SetActive(false);
        }
        else
        {
            BotonSiguiente.SetActive(true);
            BotonEND.SetActive(false);
        }

        //Sumar niveles completados
        if (Variables.NivelEnJuego - 1 == Variables.Nivelescompletados)
        {
            // Progress only advances when the level just beaten is the next uncompleted one.
            // Replaying an earlier level leaves the count unchanged.
            Variables.Nivelescompletados += 1;
            PlayerPrefs.SetInt("Nivelescompletados", Variables.Nivelescompletados);
        }

        /*Mostrar Estrellas*/

        float ReferenciaMark = DBLevels.GetByID(Variables.NivelEnJuego - 1).MarkRef;
        TresEstrellas = false;

        // The star thresholds are 1.5 and 2 times MarkRef. With a MarkRef of 40, up to 60 s earns
        // three stars, up to 80 s two, and above that one.
        if (tiempo <= ReferenciaMark * 1.5f)
        {
            //3 Estrellas
            Variables.Lingotes += Ganancias[0];

            //GAA
            Animaciones.SetInteger("Estrellas", 3);
            // TresEstrellas holds for this win only and is read in win2 for achievements.
            TresEstrellas = true;

            msg = Textos.Get("Compartir.3Estrellas");
            Etiqueta = "3Estrellas";
        }
        else if (tiempo <= ReferenciaMark * 2.0f)
        {
            //2 Estrellas
            Variables.Lingotes += Ganancias[1];

            Animaciones.SetInteger("Estrellas", 2);
        }
        else
        {
            //1 EStrella
            Variables.Lingotes += Ganancias[2];

            // Only one reward tier is added to Lingotes per win; the others are just displayed.
            Animaciones.SetInteger("Estrellas", 1);
        }

        //Tiempo Record
        if (tiempo < Variables.Marks[Variables.NivelEnJuego - 1] || Variables.Marks[Variables.NivelEnJuego - 1] == 0)
        {
            //Cambiar record y guardar en disco
            Variables.Marks[Variables.NivelEnJuego - 1] = tiempo;
            // A stored mark of 0 means no record yet, so any time beats it. The key is "MLevel"
            // followed by the 0-based level index.
            PlayerPrefs.SetFloat("MLevel" + (Variables.NivelEnJuego - 1), tiempo);

            //El record está dentro del tiempo medio
            Record.SetActive(true);

            //GAA
            msg = Textos.Get("Compartir.Record");
            Etiqueta = "Record";

            //Para poner la puntuación y las recompensas en el juego Play Games
            if (Variables.Nivelescompletados == 18)
            {
                //variable de puntuación para leaderboards
                float puntuacion = 0;

                //Recorre el vector de tiempos
                for (int i = 0; i < Variables.Marks.Length; i++)
                {
                    //Si el tiempo es mayor a 3 segundo lo contabiliza, si no le iguala a 100s y lo suma.
                    if (Variables.Marks[i] > 3)
                    {
                        // The score is the sum of all marks in seconds. A mark of 3 or less,
                        // including an unplayed 0, counts as 100. For example, marks of 30, 0 and
                        // 45 give 175.
                        puntuacion = puntuacion + Variables.Marks[i];
                    }
                    else
                    {
                        puntuacion = puntuacion + 100;
                    }
                }

                //GAA
                    msg = Textos.Get("Compartir.FinDeJuego");
                    Etiqueta = "FinJuego";

                //Verificar que tiene activado para el logueo con google
                if (!Social.localUser.authenticated && (PlayerPrefs.HasKey("Google")) && (PlayerPrefs.GetInt("Google") == 1))
                {
                    //Si no está logeado y tiene las puertas para google, pues le pide que se loguee para guardad sus datos.
                    Social.localUser.Authenticate((bool success) =>
                    {
                        // The score is reported only if the sign-in inside this callback succeeds.
                        // Without opt-in, the else branch reports it even when not signed in.
                        if (success)
                        {
                            //Si el login fue bien, pues guarda la puntuación
                            Social.ReportScore(Convert.ToInt64(puntuacion), "CgkI6K773o0MEAIQCg", (bool successs) =>
                            {

                            });
                        }
                    });
                }
                else
                {
                    //Si está logeado, pues guarda la puntuación
                    Social.ReportScore(Convert.ToInt64(puntuacion), "CgkI6K773o0MEAIQCg", (bool success) =>
                    {

                    });
                }
            }
        }

        //Cálculos para motrar en el final las estadísticas del nivel
        StatsTiempo.text = tiempo.ToString("F0") + "s";
        // The displayed target is the three-star limit, 1.5 times MarkRef.
        StatsTiempoMax.text = (DBLevels.GetByID(Variables.NivelEnJuego - 1).MarkRef*1.5f).ToString("F0") + "s";

        //Escribir el contador del fin de Juego
        PlayerPrefs.SetInt("Lingotes", Variables.Lingotes);
        
        //Animación del fin de juego.
        Animaciones.SetTrigger("End");
        // The saving indicator stays visible until win2 hides it.
        txGuardando.SetActive(true);

        showAd();

        if (Social.localUser.authenticated)
        {
            // When signed in, the save is handed to AutoSave along with this instance. Otherwise
            // win2 runs immediately and no cloud save is requested here.
            AutoSave.IG = this;
            AutoSave.isSaveNeeded = true;
        }
        else
        {
            win2();
        }
    }


    //Guarda función win
    public void win2()
    {
        txGuardando.SetActive(false);

        //Logro doble
        if (Social.localUser.authenticated)
        {
            //Logro Turbo
            if (Variables.LogroTurbo && TresEstrellas)
            {
                //Logro para sumar la cajita de dulces del logro Turbo conseguido
                Social.ReportProgress("CgkI6K773o0MEAIQAw", 100.0f, (bool success) => { });
            }

            //Logro Many Robots
            if (Variables.NivelEnJuego == 6 && TresEstrellas)
            {
                // This achievement counts only three-star wins on level 6.
                PlayGamesPlatform.Instance.IncrementAchievement("CgkI6K773o0MEAIQBw", 1, (bool success) => { });
            }
        }
        
        //Cambiar el mensaje del HUD del fin de nivel
        txGanancias[3].text = Variables.Lingotes.ToString();
        // The final total is shown in gold to mark that saving has finished.
        txGanancias[3].color = new Color32(255, 195, 0, 255);
    }

    
    //Función para compartri el juego mediante twitter
    public void ShareToTwitter()
    {
        string NivelPlanta = DBLevels.GetByID(Variables.NivelEnJuego - 1).Nivel.ToString() + "-"
        + DBLevels.GetByID(Variables.NivelEnJuego - 1).Planta.ToString();

        // msg must hold {0} for the time with two decimals and {1} for the "level-floor" text.
        // Note that the order here is Nivel first, then Planta.
        msg = string.Format(msg, tiempo.ToString("F2"), NivelPlanta);

        string texto = msg + " " + PLAYSTORE_ADDRESS;
        
        //Compartir
        Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(texto) + "&lang=" + WWW.EscapeURL(Textos.GetLanguage()));

        //Bonus por compartir en redes
        if (Compartido == false)
        {
            // Compartido limits the 2 ingot bonus and the achievements to one share per scene
            // instance, across both networks.
            Variables.Lingotes += 2;
            PlayerPrefs.SetInt("Lingotes", Variables.Lingotes);
            //Logroo Twitter
            if (Social.localUser.authenticated)
            {
                //Logro Twitter
                PlayGamesPlatform.Instance.IncrementAchievement("CgkI6K773o0MEAIQDQ", 1, (bool success) => { });
                //Logro Social
                Social.ReportProgress("CgkI6K773o0MEAIQDA", 100.0f, (bool success) => { });
            }
        }

        // Unlocking robot 4 and requesting a cloud save happen on every share, not just the first
        // one.
        Compartido = true;

        //GAA
        //Categoria, Critrio, Etiqueta Evento, Valor
        googleAnalytics.LogEvent("Social", "Twitter", Etiqueta, 0);

        //Habilita comprara el robot 4
        Variables.RobotsBloqueados[3] = false;
        // Robot index 3 is stored under key "Robot3", with 0 meaning unlocked.
        PlayerPrefs.SetInt("Robot3", 0);

        //Guardar en la nube
        AutoSave.isSaveNeeded = true;

    }


    //Función par acomaprtri mediante facebook
    public void ShareToFacebook()
    {

        string NivelPlanta = DBLevels.GetByID(Variables.NivelEnJuego - 1).Nivel.ToString() + "-"
        + DBLevels.GetByID(Variables.NivelEnJuego - 1).Planta.ToString();

        // The formatted result is written back into msg.
        msg = string.Format(msg, tiempo.ToString("F2"), NivelPlanta);

        //Valores
        string address = PLAYSTORE_ADDRESS;
        string name = "Robot Thief";
        string caption = Textos.Get("Compartir.Hastag");
        string description = msg;
        string picture = "https://images.example/logo.png";
        string redirect = "http://www.facebook.com/";

        //Url completa
        string url = FACEBOOK_URL + "?app_id=YOUR_FACEBOOK_APP_ID" +
                     "&link=" + WWW.EscapeURL(address) +
                     "&name=" + WWW.EscapeURL(name) +
                     "&caption=" + WWW.EscapeURL(caption) +
                     "&description=" + WWW.EscapeURL(description) +
                     "&picture=" + WWW.EscapeURL(picture) +
                     "&redirect_uri=" + WWW.EscapeURL(redirect);

        //Compartir
        Application.OpenURL(url);

        //Bonus por compartir en redes
        if (Compartido == false)
        {
            // This shares the same once-per-scene bonus as Twitter because the Compartido flag is
            // common to both.
            Variables.Lingotes += 2;
            PlayerPrefs.SetInt("Lingotes", Variables.Lingotes);
            //Logroo Twitter
            if (Social.localUser.authenticated)
            {
                //Logro Twitter
                PlayGamesPlatform.Instance.IncrementAchievement("CgkI6K773o0MEAIQDQ", 1, (bool success) => { });
                //Logro Social
                Social.ReportProgress("CgkI6K773o0MEAIQDA", 100.0f, (bool success) => { });
            }
        }

        Compartido = true;

        //GAA
        //Categoria, Critrio, Etiqueta Evento, Valor
        googleAnalytics.LogEvent("Social", "Facebook", Etiqueta, 0);

        //Habilita comprara el robot 4
        Variables.RobotsBloqueados[3] = false;
        PlayerPrefs.SetInt("Robot3", 0);

        //Guardar en la nube
        AutoSave.isSaveNeeded = true;

    }

}
