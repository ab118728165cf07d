// The scene builders: the fewest objects, with the tags, names and inspector values the scripts
// look up, and every button wired to the handler a scene would give it.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Each builder creates one scene's objects and wires them; Register ties them to scene names.
    /// </summary>
    static class Scenes
    {
        /// <summary>
        /// Scripts load scenes by these names, so the menu is "0" and the game is "1";
        /// Session.Start calls this after EngineHost.Reset.
        /// </summary>
        public static void Register()
        {
            EngineHost.RegisterScene("Inicio", Inicio);
            EngineHost.RegisterScene("0", Menu);
            EngineHost.RegisterScene("Cargando", Cargando);
            EngineHost.RegisterScene("1", Juego);
        }

        static void Inicio()
        {
            // The save object is found by its GuardarJuego tag, and the analytics component rides
            // on a child of it.
            GameObject guardar = Obj("GuardarJuego", tag: "GuardarJuego");
            guardar.AddComponent<AutoSave>();
            Obj("GAv3", guardar).AddComponent<GoogleAnalyticsV3>();

            GameObject canvas = Obj("Canvas", rect: true);
            canvas.AddComponent<Canvas>();
            // Panel order sets the indices ControlPaneles uses: 0 is the visible background, 1 the
            // hidden first-time panel.
            CanvasGroup fondo = Panel("Fondo", canvas, true), primera = Panel("PrimeraVez", canvas, false);
            canvas.AddComponent<ControlPaneles>().Paneles = new[] { fondo, primera };

            GameObject go = Obj("Logging");
            TraductorLoging textos = go.AddComponent<TraductorLoging>();
            Logging logging = go.AddComponent<Logging>();
            // Eight labels: Texto0 on the background, Texto7 directly on the canvas, and Texto1 to
            // Texto6 on the first-time panel.
            textos.Textos = Fill(8, i => Label("Texto" + i, i == 0 ? fondo.gameObject : i == 7 ? canvas : primera.gameObject));
            logging.DBLevels = Databases.LevelsDb();
            logging.DBRobots = Databases.RobotsDb();
            logging.DBSpells = Databases.SpellsDb();
            logging.Canvas = canvas;
            // Texto7 doubles as the loading label and starts inactive; Inactive returns the object
            // itself, so it is assigned in one step.
            logging.txCargando = textos.Textos[7].gameObject.Inactive();
            logging.btnSinConGoogle = Btn("JugarSinGoogle", primera.gameObject, logging.btn_JugarSinGoogle).gameObject;
            logging.btnCargarPartida = Btn("CargarGoogle", primera.gameObject, logging.btn_CargarGoogle).gameObject;
            logging.btnComenzarConGoogle = Btn("ComenzarConGoogle", primera.gameObject, logging.btn_ComenzarConGoogle).gameObject;
            // Only wired here; Logging keeps no field for this button.
            Btn("ConectarGoogle", primera.gameObject, logging.ConectarGoogle);
        }

        static void Menu()
        {
            // The menu builds fresh copies of the three databases rather than reusing those given
            // to Logging.
            LevelDatabase niveles = Databases.LevelsDb();
            RobotDatabase robots = Databases.RobotsDb();
            UISpellDatabase spells = Databases.SpellsDb();
            GameObject jugador = Prefab("Jugador");

            // One object, found by its GeneralScrip tag, carries the translator, Memoria and robot
            // selection together.
            GameObject general = Obj("GeneralScrip", tag: "GeneralScrip");
            Traductor0 textos = general.AddComponent<Traductor0>();
            Memoria memoria = general.AddComponent<Memoria>();
            SeleccionRobot seleccion = general.AddComponent<SeleccionRobot>();
            seleccion.GOPlayer = jugador;
            seleccion.Robots = robots;

            GameObject canvas = Obj("Canvas", rect: true);
            canvas.AddComponent<Canvas>();
            string[] nombres = { "Fondo", "Principal", "Niveles", "Robots", "Hechizos", "Ajustes", "Records", "Salir", "Historia", "EULA", "Recomendar" };
            // Eleven panels whose array index is the number ControlPaneles.Cambia takes, e.g. 2
            // Niveles, 5 Ajustes, 8 Historia; only Principal (1) starts visible.
            CanvasGroup[] grupos = Fill(nombres.Length, i => Panel(nombres[i], canvas, i == 1));
            ControlPaneles paneles = canvas.AddComponent<ControlPaneles>();
            paneles.Paneles = grupos;
            GameObject principal = grupos[1].gameObject, pNiveles = grupos[2].gameObject, pRobots = grupos[3].gameObject;
            GameObject pHechizos = grupos[4].gameObject, pAjustes = grupos[5].gameObject, pHistoria = grupos[8].gameObject;
            // Shared way back to the main panel that also redisplays the selected robot; story,
            // exit and rating buttons all end with it.
            UnityAction volver = () => { paneles.Cambia(1); seleccion.MostrarRobotSeleccionado(); };

            // sitio gives, for each of the 33 texts, the panel index holding its label: sitio[0]
            // is 2, so Texto0 sits on Niveles; each -1 text gets its label further down, under the
            // button or object it belongs to.
            int[] sitio = { 2, 5, 5, 5, 5, 5, -1, -1, -1, 3, 4, 3, 3, 3, -1, 4, 4, -1, 7, 7, 1, -1, 3, 6, -1, 9, 9, 10, -1, -1, -1, -1, 8 };
            textos.Textos = new Text[33];
            for (int i = 0; i < 33; i++)
                if (sitio[i] >= 0) textos.Textos[i] = Label("Texto" + i, grupos[sitio[i]].gameObject);

            // Memoria gets the translator and Principal as its Main panel.
            memoria.Textos = textos;
            memoria.Main = grupos[1];
            memoria.Canvas = canvas;
            memoria.DBLevels = niveles;
            memoria.DBRobots = robots;
            memoria.DBSpells = spells;
            memoria.txLingotes = Label("Lingotes", principal);
            // Each ad or share action is followed by ActualizaDatos, so the menu's shown data
            // refresh after it.
            Button anuncio = Btn("AnuncioPago", principal, () => { memoria.Btn_AnuncioPago(); memoria.ActualizaDatos(); });
            memoria.btnAnuncioPago = anuncio.gameObject;
            // Putting a text under its button lets Session.Click find that button by the words it
            // shows.
            textos.Textos[21] = Label("Texto21", anuncio.gameObject);
            memoria.btnLogros = Btn("Logros", principal, memoria.Btn_Logros).gameObject;
            textos.Textos[7] = Label("Texto7", memoria.btnLogros);
            memoria.btnRanking = Btn("Ranking", principal, memoria.Btn_Ranking).gameObject;
            textos.Textos[24] = Label("Texto24", memoria.btnRanking);
            memoria.AnuncioNavidad = Obj("AnuncioNavidad", principal, rect: true);
            textos.Textos[31] = Label("Texto31", memoria.AnuncioNavidad);
            Btn("Twitter", principal, () => { memoria.ShareToTwitter("Compartir.Menu"); memoria.ActualizaDatos(); });
            Btn("Facebook", principal, () => { memoria.ShareToFacebook("Compartir.Menu"); memoria.ActualizaDatos(); });

            // Levels
            LevelsManaguer levels = pNiveles.AddComponent<LevelsManaguer>();
            // A 0.2 second silent Click clip on the levels panel's own AudioSource.
            pNiveles.AddComponent<AudioSource>().clip = Silence("Click", 0.2f);
            levels.DBLevels = niveles;
            levels.txPaginacion = Label("Paginacion", pNiveles);
            levels.btnRight = Btn("PaginaSiguiente", pNiveles, levels.NextPage);
            levels.btnLeft = Btn("PaginaAnterior", pNiveles, levels.PreviousPage);
            levels.GOPagina = Obj("Pagina", pNiveles, rect: true);
            levels.GOPagina.AddComponent<ToggleGroup>();
            // The level entry prefab is a Toggle with a label and three stars; GOPagina carries a
            // ToggleGroup.
            GameObject nivel = Prefab("Nivel", true);
            nivel.AddComponent<Toggle>();
            Label("Texto", nivel);
            Stars(nivel.AddComponent<MarkStarsAuto>(), niveles);
            levels.GONLevel = nivel;
            levels.GOLock = Prefab("Bloqueado", true);

            // Robot workshop
            TallerRobots taller = pRobots.AddComponent<TallerRobots>();
            taller.BDRobots = robots;
            taller.txPrecioRobot = Label("PrecioRobot", pRobots);
            taller.BarraVelocidad = Obj("BarraVelocidad", pRobots, rect: true).transform;
            taller.btnLock = Obj("Candado", pRobots, rect: true);
            taller.btnComprar = Btn("ComprarRobot", pRobots, taller.Comprar);
            textos.Textos[14] = Label("Texto14", taller.btnComprar.gameObject);
            taller.btnSeleccionar = Btn("SeleccionarRobot", pRobots, taller.Seleccionar).gameObject;
            textos.Textos[8] = Label("Texto8", taller.btnSeleccionar);
            // Next and previous step through the robots by +1 and -1.
            Btn("RobotSiguiente", pRobots, () => taller.btnnNextRobot(1));
            Btn("RobotAnterior", pRobots, () => taller.btnnNextRobot(-1));

            // Spell workshop
            TallerSpells tallerSpells = pHechizos.AddComponent<TallerSpells>();
            tallerSpells.DBSpell = spells;
            tallerSpells.Slots = Obj("Slots", pHechizos, rect: true).transform;
            tallerSpells.txPrecio = Label("PrecioSpell", pHechizos);
            tallerSpells.btnComprarSpell = Btn("ComprarSpell", pHechizos, tallerSpells.ComprarSpell);
            // The spell buy button starts non-interactable; Session.Click skips it and Show marks
            // it (off) while it stays so.
            tallerSpells.btnComprarSpell.interactable = false;
            textos.Textos[17] = Label("Texto17", tallerSpells.btnComprarSpell.gameObject);
            GameObject slot = Prefab("SlotSpell", true);
            // The menu has no GameSpell, so the slot template gets spell 0 and a null GS.
            SpellSlot(slot, spells, 0, null);
            tallerSpells.SlotSpell = slot;

            // Settings
            SettingManaguer ajustes = pAjustes.AddComponent<SettingManaguer>();
            ajustes.ModosSonoros = Snapshots();
            // Names come from i / 2 and i % 2: i = 0 gives Mute1ON, 1 Mute1OFF, 4 ZoomON, 7
            // ICamaraOFF, matching the fields below.
            GameObject[] estados = Fill(8, i => Obj(new[] { "Mute1", "Mute2", "Zoom", "ICamara" }[i / 2] + (i % 2 == 0 ? "ON" : "OFF"), pAjustes, rect: true));
            ajustes.Mute1ON = estados[0]; ajustes.Mute1OFF = estados[1]; ajustes.Mute2ON = estados[2]; ajustes.Mute2OFF = estados[3];
            ajustes.ZoomON = estados[4]; ajustes.ZoomOFF = estados[5]; ajustes.ICamaraON = estados[6]; ajustes.ICamaraOFF = estados[7];
            string[] opciones = { "Silenciar1", "Silenciar2", "ZoomCamara", "InvertirCamara" };
            // id is a fresh copy on each pass because a lambda capturing i would see its final
            // value 4 on every click.
            for (int i = 0; i < 4; i++) { int id = i; Btn(opciones[i], pAjustes, () => ajustes.Boton(id)); }
            Button google = Btn("Google", pAjustes, memoria.ConectarGoogle);
            // The Google button's Image goes to imgGoogle, and the button shares Memoria's connect
            // handler.
            ajustes.imgGoogle = google.GetComponent<Image>();
            textos.Textos[6] = Label("Texto6", google.gameObject);

            // Best times
            Marks marks = grupos[6].gameObject.AddComponent<Marks>();
            // The best-times list lives on the Records panel, index 6.
            marks.DBLevels = niveles;
            marks.Board = Obj("Tablero", grupos[6].gameObject, rect: true).transform;
            marks.ScrollBar = Obj("Scroll", grupos[6].gameObject, rect: true).AddComponent<Scrollbar>();
            // Each mark row template has level and time labels plus three stars.
            GameObject marca = Prefab("Marca", true);
            Label("Nivel", marca);
            Label("Tiempo", marca);
            Stars(marca.AddComponent<MarkStarsAuto>(), niveles);
            marks.GMark = marca;

            // Story
            StoryBoard historia = pHistoria.AddComponent<StoryBoard>();
            pHistoria.AddComponent<Animator>();
            historia.Textos = textos;
            // Accept and skip both return through volver; the arrows page the story by +1 and -1.
            historia.btnAceptar = Btn("Aceptar", pHistoria, volver).gameObject;
            historia.btnSaltar = Btn("Saltar", pHistoria, volver).gameObject;
            historia.btnDerecha = Btn("StoryDerecha", pHistoria, () => historia.Siguiente(1));
            historia.btnIzquierda = Btn("StoryIzquierda", pHistoria, () => historia.Siguiente(-1));

            // Exit confirmation and rating reminder
            Btn("SalirJuego", grupos[7].gameObject, memoria.Salir);
            // The exit panel (7) offers quitting through Memoria or cancelling back to the main
            // panel.
            Btn("Cancelar", grupos[7].gameObject, volver);
            GameObject recomendar = grupos[10].gameObject;
            // Rating reminder buttons run Memoria's choice first and then go back.
            memoria.btnNoRecordar = Btn("NoRecordar", recomendar, () => { memoria.Btn_NoRecordar(); volver(); }).gameObject;
            textos.Textos[28] = Label("Texto28", memoria.btnNoRecordar);
            textos.Textos[29] = Label("Texto29", Btn("MasTarde", recomendar, () => { memoria.Btn_Mastarde(); volver(); }).gameObject);
            textos.Textos[30] = Label("Texto30", Btn("Valorar", recomendar, () => { memoria.Btn_Valorar(); volver(); }).gameObject);

            // Main panel: open each panel with the call that fills it
            Btn("Niveles", principal, () => { paneles.Cambia(2); levels.ActualizaPagina(); });
            // Each button switches with Cambia first and then runs the panel's own refresh call;
            // Historia opens with Siguiente(0).
            Btn("Robots", principal, () => { paneles.Cambia(3); taller.ActualizaDatos(); });
            Btn("Hechizos", principal, () => paneles.Cambia(4));
            Btn("Ajustes", principal, () => paneles.Cambia(5));
            Btn("Records", principal, () => paneles.Cambia(6));
            Btn("Historia", principal, () => { paneles.Cambia(8); historia.Siguiente(0); });
        }

        /// <summary>
        /// Three child objects, Estrella1 to Estrella3, under the stars component's own object.
        /// </summary>
        static void Stars(MarkStarsAuto estrellas, LevelDatabase niveles)
        {
            estrellas.LevelsDatabase = niveles;
            estrellas.Stars = Fill(3, i => Obj("Estrella" + (i + 1), estrellas.gameObject, rect: true));
        }

        /// <summary>
        /// Adds a Button before the SpellSlot, then icon, count with its Numero label, and pressed
        /// marker; gs may be null and set later, as Juego does.
        /// </summary>
        static SpellSlot SpellSlot(GameObject go, UISpellDatabase spells, int id, GameSpell gs)
        {
            go.AddComponent<Button>();
            SpellSlot slot = go.AddComponent<SpellSlot>();
            slot.DBSpells = spells;
            slot.IDSpell = id;
            slot.GS = gs;
            slot.Icono = Obj("Icono", go, rect: true).AddComponent<Image>();
            slot.goCantidad = Obj("Cantidad", go, rect: true);
            Label("Numero", slot.goCantidad);
            slot.Pulsado = Obj("Pulsado", go, rect: true);
            return slot;
        }

        static void Cargando()
        {
            GameObject go = Obj("Carga");
            TraductorCargando textos = go.AddComponent<TraductorCargando>();
            // NumeroDeConsejos 5 and two labels for the loading screen's translator.
            textos.NumeroDeConsejos = 5;
            textos.Textos = Fill(2, i => Label("Texto" + i, go));
            go.AddComponent<PantalladeCarga>();
        }

        static void Juego()
        {
            LevelDatabase niveles = Databases.LevelsDb();
            RobotDatabase robots = Databases.RobotsDb();
            UISpellDatabase spells = Databases.SpellsDb();

            // The level: an exit and a goal for each level, then one of each hazard and object.
            for (int n = 1; n <= Databases.Levels; n++)
            {
                // Level n's exit sits at x = n * 100 and its goal 30 further along z: level 3
                // gives Salida3 at (300, 0, 0) and Meta3 at (300, 0, 30); n runs 1 to 18.
                Obj("Salida" + n).At(n * 100, 0, 0).AddComponent<Salida>().Nivel = n;
                Meta meta = Obj("Meta" + n, tag: "Meta").At(n * 100, 0, 30).AddComponent<Meta>();
                meta.Nivel = n;
                meta.Imagen = meta.gameObject.AddComponent<SpriteRenderer>();
            }
            Obj("Decorado").AddComponent<SelectorLevel>().Level = new[] { 1, 2, 3 };

            // The rock prefab moves at -6 along z, plays a 2 second clip, and its Muerte holds an
            // explosion that removes itself after 1 second.
            GameObject explosion = Prefab("ExplosionRoca");
            explosion.AddComponent<AutoDestruccion>().tiempo = 1;
            GameObject roca = Prefab("Roca");
            roca.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -6);
            Speaker(roca, "Rodar", 2);
            roca.AddComponent<SonidoBola>();
            roca.AddComponent<Muerte>().Exp = explosion;
            // The spawner at (0, 5, 50) gets the rock template; the end marker is found by the tag
            // FindeBola.
            Obj("CreadorPiedras").At(0, 5, 50).AddComponent<CreadorPiedras>().Piedras = roca;
            Obj("FinDeBola", tag: "FindeBola");

            GameObject pinchos = Obj("Pinchos");
            pinchos.AddComponent<Animator>();
            pinchos.AddComponent<AudioSource>();
            // Two 0.3 second clips in the order PinchosFuera, PinchosDentro.
            pinchos.AddComponent<Pinchos>().Sonidos = new[] { Silence("PinchosFuera", 0.3f), Silence("PinchosDentro", 0.3f) };

            GameObject llamaradas = Obj("Llamaradas");
            // Two flames, each with its own Fuego speaker and a Fuego particle child, run in
            // series by ControlLlamaradas with TiempoOn 2 and TiempoOff 1.
            for (int i = 1; i <= 2; i++)
            {
                GameObject llama = Obj("Llamarada" + i, llamaradas);
                Speaker(llama, "Fuego", 1);
                llama.AddComponent<Llamarada>().F = Obj("Fuego", llama).AddComponent<ParticleSystem>();
            }
            ControlLlamaradas control = llamaradas.AddComponent<ControlLlamaradas>();
            control.Tipo = ControlLlamaradas.Tipos.Serie;
            control.TiempoOn = 2;
            control.TiempoOff = 1;

            GameObject impacto = Prefab("Impacto");
            impacto.AddComponent<AutoDestruccion>().tiempo = 0.5f;
            GameObject flecha = Prefab("Flecha");
            flecha.AddComponent<Rigidbody>();
            flecha.AddComponent<Flecha>().Exp = impacto;
            // The bow at (-10, 1, 0) aims at DianaArco at (10, 1, 0), 20 units along x, with a 0.5
            // delay and the arrow template.
            GameObject arco = Obj("Arco").At(-10, 1, 0);
            Speaker(arco, "Disparo", 0.3f);
            Arcos arcos = arco.AddComponent<Arcos>();
            arcos.Flechas = flecha;
            arcos.Retardo = 0.5f;
            arcos.Target = Obj("DianaArco").At(10, 1, 0).transform;

            // Water gets a lightning prefab that removes itself after half a second.
            GameObject rayos = Prefab("Rayos");
            rayos.AddComponent<AutoDestruccion>().tiempo = 0.5f;
            Obj("Agua").AddComponent<Agua>().Rayos = rayos;

            GameObject losa = Prefab("Losa");
            // The trap floor at (0, 0, 10) holds the slab template and a gravity of 0.1.
            GameObject trampa = Obj("SueloTrampa").At(0, 0, 10);
            Speaker(trampa, "Crujido", 0.5f);
            SueloTrampa suelo = trampa.AddComponent<SueloTrampa>();
            suelo.GLosa = losa;
            suelo.gravity = 0.1f;

            GameObject puerta = Obj("Puerta");
            puerta.AddComponent<Animator>();
            Speaker(puerta, "Puerta", 1);
            GameObject palanca = Obj("Palanca");
            palanca.AddComponent<Animator>();
            // GetComponent reads Animators added just above, so the door and the cabin must be
            // built before the lever and the lift.
            palanca.AddComponent<PalancaPuerta>().Puerta = puerta.GetComponent<Animator>();

            GameObject cabina = Obj("Cabina");
            cabina.AddComponent<Animator>();
            GameObject ascensor = Obj("Ascensor");
            ascensor.AddComponent<Animator>();
            Speaker(ascensor, "Ascensor", 1);
            ascensor.AddComponent<Ascensor>().Cabina = cabina.GetComponent<Animator>();

            Obj("SueloRapido").AddComponent<GroundSpeed>().IncrementoDeVelocidad = 3;

            GameObject lingote = Obj("Lingote");
            lingote.AddComponent<Animator>();
            Speaker(lingote, "Botin", 0.5f);
            lingote.AddComponent<Premios>();

            GameObject moneda = Obj("Moneda");
            Speaker(moneda, "Moneda", 0.5f);
            moneda.AddComponent<MonedaPlanta>().Codigo = "MONEDA_PLANTA";

            GameObject niebla = Obj("Niebla");
            niebla.AddComponent<ParticleSystem>();
            niebla.AddComponent<Niebla>();

            GameObject musica = Obj("Musica");
            TemasJuego temas = musica.AddComponent<TemasJuego>();
            temas.Altavoz = musica.AddComponent<AudioSource>();
            // Three silent 60 second songs on the music object's own speaker.
            temas.Canciones = Fill(3, i => Silence("Tema" + i, 60));

            GameObject animado = Obj("Animado");
            animado.AddComponent<Animator>();
            animado.AddComponent<ControlAnimaciones>().VelocidadAnimacion = 2;
            // The gear sound sits on a child of the animated object.
            Speaker(Obj("Altavoz", animado), "Engranaje", 0.5f);

            // Cameras
            GameObject camara = Obj("Main Camera", tag: "MainCamera").At(0, 10, -10);
            // Main camera at (0, 10, -10) tilted 45 degrees down; its follow script starts
            // disabled and is handed to InterfaceGame as Camara.
            camara.transform.rotation = Quaternion.Euler(45, 0, 0);
            camara.AddComponent<Camera>();
            CNCameraFollow sigue = camara.AddComponent<CNCameraFollow>();
            sigue.enabled = false;
            GameObject camaraMapa = Obj("CamaraMapa");
            camaraMapa.AddComponent<Camera>();
            PosicionPorNivel posicion = camaraMapa.AddComponent<PosicionPorNivel>();
            // 1, 7 and 13 are the first levels of each floor of six, as Planta counts them; each
            // array here has three entries, one per floor.
            posicion.NivelRango = new[] { 1, 7, 13 };
            // Map views at x = i * 600 + 300, so 300, 900 and 1500.
            posicion.Posiciones = Fill(3, i => Obj("VistaMapa" + (i + 1)).At(i * 600 + 300, 100, 0).transform);
            posicion.Tamanos = new[] { 20f, 25f, 30f };
            posicion.Sensivilidad = new[] { 5f, 6f, 7f };

            // Prefabs of the player and its effects
            GameObject jugador = Prefab("Jugador");
            // Tagged Player, which Session's touch and leave commands use when no second object is
            // named; its controller starts disabled.
            jugador.tag = "Player";
            ThidPersonController control3 = jugador.AddComponent<ThidPersonController>();
            control3.enabled = false;
            SonidoPJ sonido = jugador.AddComponent<SonidoPJ>();
            sonido.Paso = Silence("Paso", 0.3f);
            sonido.Salto = Silence("Salto", 0.5f);
            GameObject nacer = Prefab("EfectoNacer");
            nacer.AddComponent<AutoDestruccion>().tiempo = 1;
            // Death explosion: a sound, a flashing light, and AutoDestruccion with tiempo 1, a 0.2
            // offset and SonidoAlfinalizar set.
            GameObject muerte = Prefab("Explosion");
            Speaker(muerte, "Explota", 0.5f);
            muerte.AddComponent<Light>();
            muerte.AddComponent<Lighting>().flashFlg = true;
            AutoDestruccion fin = muerte.AddComponent<AutoDestruccion>();
            fin.tiempo = 1;
            fin.DesfaceTiempoAnimacionSonido = 0.2f;
            fin.SonidoAlfinalizar = true;

            // The canvas with the game's interface
            GameObject canvas = Obj("Canvas", tag: "IG", rect: true);
            // The game canvas is found by its IG tag and carries InterfaceGame and an Animator.
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<Animator>();
            InterfaceGame ig = canvas.AddComponent<InterfaceGame>();
            string[] nombres = { "Fondo", "HUD", "Victoria", "Pausa", "Mapa", "Panel5", "Panel6", "Panel7", "FinDelJuego" };
            // Nine panels, HUD (1) visible at start; Victoria is 2, Pausa 3, Mapa 4, FinDelJuego
            // 8, and 5 to 7 get no content here.
            CanvasGroup[] grupos = Fill(nombres.Length, i => Panel(nombres[i], canvas, i == 1));
            canvas.AddComponent<ControlPaneles>().Paneles = grupos;
            GameObject hud = grupos[1].gameObject, victoria = grupos[2].gameObject, pausa = grupos[3].gameObject;
            GameObject mapa = grupos[4].gameObject, final = grupos[8].gameObject;

            ig.DBLevels = niveles;
            ig.Robots = robots;
            ig.ControladorDeAnimacionesJuego = new RuntimeAnimatorController { name = "Juego" };
            ig.Camara = sigue;
            ig.GOPlayer = jugador;
            ig.EfectoNacer = nacer;
            ig.ExplocionMuerte = muerte;
            ig.ModosSonoros = Snapshots();
            // The same floor starts as the map camera, paired with one map image per floor.
            ig.NivelRango = new[] { 1, 7, 13 };
            ig.imgMapas = Fill(3, i => Blank("Mapa" + (i + 1)));

            ig.goJoysticks = Obj("Joysticks", hud, rect: true);
            ig.txDistanciaN = Label("Distancia", hud);
            ig.txTiempo = Label("Tiempo", hud);
            ig.txPlanta = Label("Planta", hud);
            ig.txNivel = Label("Nivel", hud);
            ig.txTotalLingotes = Label("TotalLingotes", hud);
            Btn("Mapa", hud, ig.MostrarMapa);

            ig.txGanancias = Fill(4, i => Label("Ganancia" + i, victoria));
            ig.StatsTiempo = Label("StatsTiempo", victoria);
            ig.StatsTiempoMax = Label("StatsTiempoMax", victoria);
            // Record and Guardando start inactive so the victory panel first opens without them;
            // Traductor1 also puts texts 2 and 7 on them.
            ig.Record = Obj("Record", victoria, rect: true).Inactive();
            ig.txGuardando = Obj("Guardando", victoria, rect: true).Inactive();
            ig.BotonSiguiente = Btn("Siguiente", victoria, ig.Siguiente).gameObject;
            ig.BotonEND = Btn("END", victoria, ig.END).gameObject;
            ig.BotonSalir = Btn("Menu", victoria, ig.MenuPrincipal);
            ig.BotonVolveraEmpezar = Btn("VolverEmpezar", victoria, ig.VolverEmpezar);
            Btn("Recargar", victoria, ig.VolverACargarPantalla);
            Btn("Twitter", victoria, ig.ShareToTwitter);
            Btn("Facebook", victoria, ig.ShareToFacebook);

            ig.Mapa = Obj("ImagenMapa", mapa, rect: true).AddComponent<Image>();
            ig.AnimacionMapa = ig.Mapa.gameObject.AddComponent<Animator>();
            ig.txPlantaMapa = Label("PlantaMapa", mapa);
            ig.txNivelMapa = Label("NivelMapa", mapa);
            ig.btnCerrarMapa = Btn("CerrarMapa", mapa, ig.CerrarMapa).gameObject.Inactive();
            posicion.SZoom = Obj("ZoomMapa", mapa, rect: true).AddComponent<Scrollbar>();
            // Any value change calls Zoom without passing the value; setting value, as Session's
            // slide does, fires it.
            posicion.SZoom.onValueChanged.AddListener(v => posicion.Zoom());
            // Map moves step by 2: right +x, left -x, down -z, up +z.
            posicion.btnMove = new[]
            {
                Btn("MapaDerecha", mapa, () => posicion.MoveX(2)), Btn("MapaIzquierda", mapa, () => posicion.MoveX(-2)),
                Btn("MapaAbajo", mapa, () => posicion.MoveZ(-2)), Btn("MapaArriba", mapa, () => posicion.MoveZ(2))
            };

            // Speaker returns the AudioSource, so the 5 second end clip and its source go straight
            // into SonidoEnd.
            ig.SonidoEnd = Speaker(final, "Final", 5);
            Btn("MenuFinal", final, ig.MenuPrincipalFINAL);

            // Continue on the pause panel reuses CerrarMapa.
            Btn("Continuar", pausa, ig.CerrarMapa);
            Btn("MenuPausa", pausa, ig.MenuPrincipal);
            GameObject cuadro = Obj("CuadroSpell", pausa, rect: true);

            // The spell slots, then the script object with spells and texts
            SpellSlot[] slots = Fill(5, i => SpellSlot(Obj(i == 4 ? "SpellHUD" : "Spell" + i, i == 4 ? hud : cuadro, rect: true), spells, i % 4, null));
            // Slots 0 to 3 sit in the spell box with spells 0 to 3, and slot 4 is the HUD slot,
            // where 4 % 4 gives spell 0; the box is hidden only once they exist.
            cuadro.SetActive(false);
            GameObject general = Obj("GeneralScrip", tag: "GeneralScrip");
            GameSpell gs = general.AddComponent<GameSpell>();
            gs.CuadroSpell = cuadro;
            gs.SlotHUD = slots[4];
            // GameSpell is created after the slots, so their GS is set here rather than at
            // creation.
            foreach (SpellSlot s in slots) s.GS = gs;
            // On the box's first show in a level its slots fill themselves in Start; later shows refresh them
            bool cuadroMostrado = false;
            // The flag lives in this closure: the first click only shows the box, and every later
            // click also calls ActualizarSpell.
            Btn("ElegirSpell", pausa, () => { cuadro.SetActive(true); if (cuadroMostrado) gs.ActualizarSpell(); cuadroMostrado = true; });
            // Panel index per text, e.g. Texto9 goes to FinDelJuego (8) and Texto10 to Texto13 to
            // Mapa; texts 2 and 7 go under Record and Guardando instead.
            int[] sitio = { 1, 2, 2, 1, 1, 1, 1, 2, 2, 8, 4, 4, 4, 4 };
            Traductor1 textos = general.AddComponent<Traductor1>();
            textos.Textos = Fill(14, i => Label("Texto" + i, i == 2 ? ig.Record : i == 7 ? ig.txGuardando : grupos[sitio[i]].gameObject));
        }
    }
}
