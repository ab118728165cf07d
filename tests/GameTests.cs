// Jobs 17 to 28: scene "Cargando" and scene "1", the game.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Drives the loading scene and the game scene through the Play helpers, then checks what each step
/// leaves in the scene objects, the shared Variables statics, PlayerPrefs and the host log. Every
/// test starts from Menu or Level, and both reset all state first, so no test depends on another.
/// Runs are not parallel because they share one host and these statics. Steps go through Do
/// commands such as touch, click, key and wait. Until polls one frame at a time when a hazard must
/// first reach a live state, such as open spikes or a spawned arrow.
/// </summary>
public class GameTests
{
    [Fact]
    public void Job17_Loading()
    {
        Menu();
        // The time scale is set to zero before the load, so the check below can show that entering
        // the loading scene restores it to 1.
        Time.timeScale = 0;
        Application.LoadLevel("Cargando");
        // Two frames let the new scene run its start-up before its state is read. The tip text is
        // checked while the loading scene is still up.
        Host.Session.Frames(2);
        Assert.Equal("Cargando", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.Matches("^Tip: ", Text("Texto1"));
        // A tenth of a second is enough for the loading scene to hand over to the game scene,
        // which is named "1".
        Do("wait 0.1");
        Assert.Equal("1", Application.loadedLevelName);
    }

    [Fact]
    public void Job18_LevelStart()
    {
        // The setup runs after the menu is up and before the load, so robot index 1 is the robot
        // the game scene builds; the asserts below expect Robot1(Clone) as the player's first
        // child.
        Level(2, () => Variables.IDRobot = 1);
        Assert.Equal("2", Text("Nivel"));
        Assert.Equal("1", Text("PlantaMapa"));
        Assert.Equal("Mapa1", Get<Image>("ImagenMapa").sprite.name);
        Assert.Equal(Obj("VistaMapa1").transform.position, Obj("CamaraMapa").transform.position);
        Assert.Equal("Normal", AudioMixerSnapshot.InUse.name);
        Assert.Equal(new Vector3(200, 0, 0), Player.position);
        Assert.NotNull(Player.GetComponentInChildren<Animator>().runtimeAnimatorController);
        Assert.Equal("Robot1(Clone)", Player.GetChild(0).name);
        Assert.True(Control.enabled);
        Assert.Equal(6, Control.MovementSpeed);
        Assert.Same(Player, Get<CNCameraFollow>("Main Camera").targetObject);
        Assert.True(Get<CNCameraFollow>("Main Camera").enabled);
        // Only the current level's objects stay: level 1's exit and goal are gone, while level 2's
        // goal and the scenery remain.
        Assert.Null(Obj("Salida1"));
        Assert.Null(Obj("Meta1"));
        Assert.NotNull(Obj("Meta2"));
        Assert.NotNull(Obj("Decorado"));
    }

    [Fact]
    public void Job19_HUD()
    {
        Level(1);
        // After two seconds the clock reads "2 s", and the distance text at level 1's start reads
        // 27m.
        Do("wait 2");
        Assert.Equal("2 s", Text("Tiempo"));
        Assert.Equal("27m", Text("Distancia"));
    }

    [Fact]
    public void Job20_MoveAndJump()
    {
        Level(1);
        // Half a second of forward axis must carry the player past z 1 and start both the walking
        // sound and the walking animation.
        Do("axis 0 1", "wait 0.5");
        Assert.True(Player.position.z > 1);
        Assert.True(Player.GetComponent<SonidoPJ>().Caminando);
        Assert.True(Player.GetComponent<AudioSource>().isPlaying);
        Assert.False(Player.GetComponentInChildren<Animator>().GetBool("Parado"));
        // The axis is released and half a second passes before the spell button is clicked; the
        // asserts show the click lifts the player, and that one second later the player is back at
        // y 0.
        Do("axis 0 0", "wait 0.5", "click SpellHUD");
        Assert.True(Player.position.y > 0);
        Do("wait 1");
        Assert.Equal(0, Player.position.y);
    }

    [Fact]
    public void Job21_PauseAndMap()
    {
        Level(1);
        // Escape pauses the game: the pause panel, the Pausa flag and a zero time scale go
        // together, and the joysticks are hidden.
        Do("key Escape");
        Assert.Equal("Pausa", Panel);
        Assert.True(Variables.Pausa);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Active("Joysticks"));
        // Continue and then Map open the map panel, and the game stays paused.
        Do("click Continuar", "click Mapa");
        Assert.Equal("Mapa", Panel);
        Assert.True(Variables.Pausa);
        // A zoom slider at 1 gives an orthographic size of 15, and one step right plus one step up
        // move the map camera to (301, 100, 1).
        Do("slide ZoomMapa 1", "click MapaDerecha", "click MapaArriba");
        Assert.Equal(15, Get<Camera>("CamaraMapa").orthographicSize);
        Assert.Equal(new Vector3(301, 100, 1), Obj("CamaraMapa").transform.position);
        // Closing the map goes straight back to the HUD and unpauses, with the time scale back at
        // 1.
        Do("click CerrarMapa");
        Assert.Equal("HUD", Panel);
        Assert.False(Variables.Pausa);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Job22_DeathAndRespawn()
    {
        Level(1);
        // The player is moved to (100, 0, 10) before dying, so the check below shows where the
        // respawn puts the player: (100, 0, 0).
        Player.position = new Vector3(100, 0, 10);
        Do("touch Roca(Clone)");
        // One death logs one analytics event carrying level 1, and shows one interstitial.
        Assert.Equal(1, Count("Analytics: event Level/Died/1/"));
        Assert.Equal(1, Count("Interstitial shown"));
        Assert.True(Active("Explosion(Clone)"));
        // The explosion first appears with its light off. By 0.4 s its light is on and the player
        // has been respawned. Two seconds later the whole explosion is gone.
        Assert.False(Get<Light>("Explosion(Clone)").enabled);
        Do("wait 0.4");
        Assert.Equal(new Vector3(100, 0, 0), Player.position);
        Assert.True(Get<Light>("Explosion(Clone)").enabled);
        Do("wait 2");
        Assert.Null(Obj("Explosion(Clone)"));
        // With a shield set, touching the open spikes uses the shield up instead of killing, so
        // the death count stays at 1.
        IG.TieneEscudo = true;
        // The spikes are only touched once their animator reports Open.
        Until(() => Get<Animator>("Pinchos").GetBool("Open"));
        Do("touch Pinchos");
        Assert.False(IG.TieneEscudo);
        Assert.Equal(1, Count("Analytics: event Level/Died/"));
    }

    [Fact]
    public void Job23_Hazards()
    {
        Level(1);
        // With FinDeBola named after the rock, this touch brings up the rock's own explosion and
        // logs no death.
        Do("touch Roca(Clone) FinDeBola");
        Assert.True(Active("ExplosionRoca(Clone)"));
        Assert.Equal(0, Count("Level/Died"));
        // Each hazard below is first awaited in its live state (a new rock playing its sound, open
        // spikes, an active flame, a spawned arrow), then touched. Each touch is followed by 0.4 s
        // so the respawn finishes before the next hazard.
        Until(() => Obj("Roca(Clone)") != null && Get<AudioSource>("Roca(Clone)").isPlaying);
        Do("touch Roca(Clone)", "wait 0.4");
        Until(() => Get<Animator>("Pinchos").GetBool("Open"));
        Do("touch Pinchos", "wait 0.4");
        Until(() => Obj("Llamarada1").GetComponent<Llamarada>().Activo);
        Do("touch Llamarada1", "wait 0.4");
        Until(() => Obj("Flecha(Clone)") != null);
        Do("touch Flecha(Clone)", "wait 0.4");
        // The rock, the spikes, the flame and the arrow each kill once, which gives 4.
        Assert.Equal(4, Count("Level/Died"));
        // About 1.1 s in the water, then leaving it, puts the movement speed in the 4.9 to 4.96
        // range and leaves the lightning effect active.
        Do("touch Agua", "wait 1.1", "leave Agua");
        Assert.InRange(Control.MovementSpeed, 4.9f, 4.96f);
        Assert.True(Active("Rayos(Clone)"));
        // The slab's height is recorded first, so stepping on the trap floor can be shown to lower
        // it within 0.6 s.
        float y = Obj("Losa(Clone)").transform.position.y;
        Do("touch SueloTrampa", "wait 0.6");
        Assert.True(Obj("Losa(Clone)").transform.position.y < y);
    }

    [Fact]
    public void Job24_LevelObjects()
    {
        Level(1);
        Assert.Null(Obj("Moneda"));
        Assert.True(Get<AudioSource>("Musica").isPlaying);
        Assert.Equal(2, Get<Animator>("Animado").speed);
        // Sending Sonido to the animated object starts the speaker's audio.
        Do("send Animado Sonido");
        Assert.True(Get<AudioSource>("Altavoz").isPlaying);
        // The lever opens the door, the lift button runs the cabin, and standing on the fast floor
        // sets the speed increment to 3.
        Do("touch Palanca", "touch Ascensor", "touch SueloRapido");
        Assert.True(Get<Animator>("Palanca").GetBool("Open") && Get<Animator>("Puerta").GetBool("Open"));
        Assert.True(Get<Animator>("Cabina").GetBool("Activado") && Get<Animator>("Ascensor").GetBool("Pulsado"));
        Assert.Equal(3, Control.IncVelocidad);
        // Leaving the fast floor resets the increment to 0. After the two ingot touches, the saved
        // ingot total is 3 and the extra-loot flag is set on the canvas.
        Do("leave SueloRapido", "touch Lingote", "touch Lingote");
        Assert.Equal(0, Control.IncVelocidad);
        Assert.Equal(3, PlayerPrefs.GetInt("Lingotes"));
        Assert.True(Get<Animator>("Canvas").GetBool("BotinExtra"));
        Do("wait 1");
        Assert.Null(Obj("Lingote"));
        // Restarting the level resets the lever and cabin animators.
        IG.VolverEmpezar();
        Do("wait 0.1");
        Assert.False(Get<Animator>("Palanca").GetBool("Open") || Get<Animator>("Cabina").GetBool("Activado"));

        // Google is passed through prefs because Menu first writes Google 0 and then runs prefs,
        // so 1 wins. With it set, the coin exists and can be collected.
        Level(1, prefs: () => PlayerPrefs.SetInt("Google", 1));
        Do("touch Moneda");
        // Collecting the coin logs one achievement report at 100%, and the coin is gone a second
        // later.
        Assert.Equal(1, Count("PlayGames: achievement MONEDA_PLANTA 100%"));
        Do("wait 1");
        Assert.Null(Obj("Moneda"));
    }

    [Fact]
    public void Job25_Win()
    {
        Level(1);
        // Winning level 1 from a clean state saves 10 ingots and one completed level, stores a
        // positive time as MLevel0, and shows three stars, the record and the next button, but no
        // END.
        Do("touch Meta1");
        Assert.Equal("Victoria", Panel);
        Assert.Equal(10, Variables.Lingotes);
        Assert.Equal(10, PlayerPrefs.GetInt("Lingotes"));
        Assert.Equal(1, Variables.Nivelescompletados);
        Assert.True(Variables.Marks[0] > 0);
        Assert.Equal(Variables.Marks[0], PlayerPrefs.GetFloat("MLevel0"));
        Assert.Equal(3, Get<Animator>("Canvas").GetInteger("Estrellas"));
        Assert.True(Get<Animator>("Canvas").GetBool("End"));
        Assert.True(Active("Record") && Active("Siguiente"));
        Assert.False(Active("END"));
        Assert.Equal("30s", Text("StatsTiempoMax"));

        // With 17 levels already completed, winning level 18 is the last win. A score is posted,
        // END appears, and next, menu and restart are hidden.
        Level(18, () => Variables.Nivelescompletados = 17);
        Do("touch Meta18");
        Assert.Equal(1, Count("PlayGames: score "));
        Assert.True(Active("END"));
        Assert.False(Active("Siguiente") || Active("Menu") || Active("VolverEmpezar"));
    }

    [Fact]
    public void Job26_AfterAWin()
    {
        Level(1);
        Player.position = new Vector3(100, 0, 10);
        // Restarting from the win panel hides the record, returns to an unpaused HUD, counts one
        // restart and puts the player at (100, 0, 0).
        Do("touch Meta1", "click VolverEmpezar");
        Assert.False(Active("Record"));
        Assert.Equal("HUD", Panel);
        Assert.Equal(1, IG.NumeroReinicio);
        Assert.Equal(new Vector3(100, 0, 0), Player.position);
        Assert.False(Variables.Pausa);
        // The current InterfaceGame is kept so the reload can be shown to build a new one rather
        // than reuse it.
        InterfaceGame antes = IG;
        Do("touch Meta1", "click Recargar", "wait 0.1");
        Assert.NotSame(antes, IG);
        // Next reaches level 2 within 0.3 s, and Menu on level 2's win panel loads scene 0.
        Do("touch Meta1", "click Siguiente", "wait 0.3");
        Assert.Equal(2, Variables.NivelEnJuego);
        Assert.Equal("2", Text("Nivel"));
        Do("touch Meta2", "click Menu");
        Assert.Equal("0", Application.loadedLevelName);

        // On the last level, END opens the game-over panel with its audio playing, and MenuFinal
        // returns to scene 0 after a second.
        Level(18);
        Do("touch Meta18", "click END");
        Assert.Equal("FinDelJuego", Panel);
        Assert.True(Get<AudioSource>("FinDelJuego").isPlaying);
        Do("click MenuFinal", "wait 1");
        Assert.Equal("0", Application.loadedLevelName);
    }

    [Fact]
    public void Job27_ShareFromWin()
    {
        Level(1);
        Do("touch Meta1", "click Twitter");
        // The expected share text uses level 1's time in F2 format, two decimals, in both the
        // tweet and the feed description.
        string tiempo = Variables.Marks[0].ToString("F2");
        Assert.Equal(1, Count("OpenURL: http://twitter.com/intent/tweet?text=New+record%3A+" + tiempo + "+s+on+level+1-1!+https"));
        // The tweet adds 2 ingots to the 10 from the win. The Facebook share leaves the saved
        // total at 12, and robot index 3 is not marked locked.
        Assert.Equal(12, Variables.Lingotes);
        Do("click Facebook");
        Assert.Equal(1, Count("&description=New+record%3A+" + tiempo + "+s+on+level+1-1!&picture="));
        Assert.Equal(12, PlayerPrefs.GetInt("Lingotes"));
        Assert.False(Variables.RobotsBloqueados[3]);
    }

    [Fact]
    public void Job28_SpellsInPlay()
    {
        // A stock of 2 for spell 1, with spell 1 selected, makes the HUD slot show id 1 and the
        // count "2".
        Level(1, () => { Variables.Cantidades = new[] { 1, 2, 1, 1 }; Variables.IDSpell = 1; });
        SpellSlot hud = Get<SpellSlot>("SpellHUD");
        Assert.Equal(1, hud.IDSpell);
        Assert.Equal("2", hud.goCantidad.GetComponentInChildren<Text>().text);
        // Using the spell sets the shield, lowers the stock to 1 and saves it as Spell1. The slot
        // is then off for a cooldown that is over by 3.1 s.
        Do("click SpellHUD");
        Assert.True(IG.TieneEscudo);
        Assert.Equal(1, Variables.Cantidades[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("Spell1"));
        Assert.False(On("SpellHUD"));
        Do("wait 3.1");
        Assert.True(On("SpellHUD"));

        // Choosing spell 2 from the pause menu logs no error, saves IDSpell 2 and closes the
        // chooser back to an unpaused HUD.
        Do("key Escape", "click ElegirSpell");
        Assert.Equal(0, Count("Error"));
        Do("click Spell2");
        Assert.Equal(2, Variables.IDSpell);
        Assert.Equal(2, PlayerPrefs.GetInt("IDSpell"));
        Assert.False(Variables.Pausa || Active("CuadroSpell"));
        Assert.Equal("HUD", Panel);
        // Spell 2 raises the speed to 10 and sets the turbo flag. A rock death clears both the
        // turbo flag and the shield, and leaves the speed at 5.
        Do("click SpellHUD");
        Assert.Equal(10, Control.MovementSpeed);
        Assert.True(Variables.LogroTurbo);
        Do("touch Roca(Clone)", "wait 0.4");
        Assert.False(Variables.LogroTurbo || IG.TieneEscudo);
        Assert.Equal(5, Control.MovementSpeed);

        // Spell 2's stock is now 0, so its chooser slot shows "0" and cannot be clicked.
        Do("key Escape", "click ElegirSpell");
        Assert.Equal("0", Get<SpellSlot>("Spell2").goCantidad.GetComponentInChildren<Text>().text);
        Assert.False(On("Spell2"));
        Assert.Equal(0, Count("Error"));
        // Spell 3 is selected, the fog is touched, and after 3.1 s the spell is used; this stops
        // the fog particles.
        Do("click Spell3", "touch Niebla", "wait 3.1", "click SpellHUD");
        Assert.False(Get<ParticleSystem>("Niebla").isPlaying);
    }
}
