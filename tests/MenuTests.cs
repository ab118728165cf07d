// Jobs 5 to 16: scene "0", the menu.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Drives the menu scene "0" through Play.Menu, which resets all state, marks Google as declined
/// and the rating reminder as shown today, then writes any prefs the test passes on top. Each test
/// clicks through menu panels and checks the shown texts, the active panel, PlayerPrefs, the
/// Variables statics and lines in the host log. In this way every button is tied both to what it
/// shows and to what it saves.
/// </summary>
public class MenuTests
{
    [Fact]
    public void Job05_MenuStart()
    {
        // Nine ingots in prefs show as "9". The first ad init line is logged once, and the Anuncio
        // pref is 0 after this first load.
        Menu(() => PlayerPrefs.SetInt("Lingotes", 9));
        Assert.Equal("9", Text("Lingotes"));
        Assert.Equal(1, Count("Advertisement.Initialize YOUR_UNITY_ADS_GAME_ID_1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Anuncio"));
        Assert.True(Active("AnuncioPago"));
        Assert.False(Active("Logros"));
        // A second menu load logs the other init line and leaves Anuncio at 1.
        Application.LoadLevel("0");
        Do("wait 0.1");
        Assert.Equal(1, Count("Advertisement.Initialize YOUR_UNITY_ADS_GAME_ID_2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Anuncio"));
    }

    [Fact]
    public void Job06_PaidAd()
    {
        Menu(() => PlayerPrefs.SetInt("Lingotes", 9));
        // The paid ad adds 5 ingots, 9 to 14, on screen and in prefs, and logs one Show call.
        Do("click AnuncioPago");
        Assert.Equal("14", Text("Lingotes"));
        Assert.Equal(14, PlayerPrefs.GetInt("Lingotes"));
        Assert.Equal(1, Count("Advertisement.Show"));
    }

    [Fact]
    public void Job07_RatingReminder()
    {
        // Moves the saved reminder day two away from today: down when the result stays above 0, up
        // otherwise, so it never equals Today. For example, day 2 gives 4 and day 10 gives 8.
        int otroDia = Today > 2 ? Today - 2 : Today + 2;
        Menu(() => PlayerPrefs.SetInt("RecomendacionDia", otroDia));
        // One second after load, a day other than today brings up the Recomendar panel. MasTarde
        // stores today and returns to the main panel.
        Do("wait 1");
        Assert.Equal("Recomendar", Panel);
        Do("click MasTarde");
        Assert.Equal(Today, PlayerPrefs.GetInt("RecomendacionDia"));
        Assert.Equal("Principal", Panel);

        Menu(() => PlayerPrefs.SetInt("RecomendacionDia", otroDia));
        // Valorar saves Recomendar 1 and opens the store page link.
        Do("wait 1", "click Valorar");
        Assert.Equal(1, PlayerPrefs.GetInt("Recomendar"));
        Assert.Equal(1, Count("OpenURL: https://play.google.com/store/apps/details?id="));

        // With Recomendar set to 0, the panel does not appear, even on a different day.
        Menu(() => { PlayerPrefs.SetInt("RecomendacionDia", otroDia); PlayerPrefs.SetInt("Recomendar", 0); });
        Do("wait 1");
        Assert.Equal("Principal", Panel);
    }

    [Fact]
    public void Job08_EscapeAndQuit()
    {
        Menu();
        // Escape from settings goes back to the main panel, where the player model is shown. A
        // second Escape opens the quit panel and removes the model.
        Do("click Ajustes", "key Escape");
        Assert.Equal("Principal", Panel);
        Assert.True(Active("Jugador(Clone)"));
        Do("key Escape");
        Assert.Equal("Salir", Panel);
        Assert.Null(Obj("Jugador(Clone)"));
        // Confirming the quit sets the host's quit request flag.
        Do("click SalirJuego");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void Job09_SignInOutAchievementsRanking()
    {
        Menu(() => PlayerPrefs.SetInt("Nivelescompletados", 18));
        // Signing in from settings authenticates the local user, saves Google 1 and tints the
        // button red.
        Do("click Ajustes", "click Google");
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(1, PlayerPrefs.GetInt("Google"));
        Assert.Equal(Color.red, Get<Image>("Google").color);
        // After the 3.1 s wait, the achievements and leaderboard screens are opened, and each is
        // logged once.
        Do("wait 3.1", "key Escape", "click Logros", "click Ranking");
        Assert.Equal(1, Count("PlayGames: achievements shown"));
        Assert.Equal(1, Count("PlayGames: leaderboard YOUR_LEADERBOARD_ID shown"));
        // Clicking Google again signs out, deletes the Google key rather than writing 0, and hides
        // the achievements button.
        Do("click Ajustes", "click Google");
        Assert.False(Social.localUser.authenticated);
        Assert.False(PlayerPrefs.HasKey("Google"));
        Assert.False(Active("Logros"));
    }

    [Fact]
    public void Job10_ShareFromMenu()
    {
        Menu();
        // The menu tweet opens the share link and adds 2 ingots. Robot index 3 stays unlocked, and
        // the Robot3 pref reads 0.
        Do("click Twitter");
        Assert.Equal(1, Count("OpenURL: http://twitter.com/intent/tweet?text=I+am+stealing+gold+with+my+robot!+https%3A%2F%2Fplay.google.com"));
        Assert.Equal("2", Text("Lingotes"));
        Assert.False(Variables.RobotsBloqueados[3]);
        Assert.Equal(0, PlayerPrefs.GetInt("Robot3"));
        // The Facebook share opens its feed dialog and adds nothing, so the saved total stays 2.
        Do("click Facebook");
        Assert.Equal(1, Count("OpenURL: http://www.facebook.com/dialog/feed?app_id="));
        Assert.Equal(2, PlayerPrefs.GetInt("Lingotes"));
    }

    [Fact]
    public void Job11_Settings()
    {
        Menu();
        // Silenciar1 mutes effects: it sets the flag, saves pref 1, shows the ON icon and switches
        // to the SinEfectos snapshot. Adding Silenciar2 switches to Silencio.
        Do("click Ajustes", "click Silenciar1");
        Assert.True(Variables.Mute1);
        Assert.Equal(1, PlayerPrefs.GetInt("Mute1"));
        Assert.True(Active("Mute1ON"));
        Assert.False(Active("Mute1OFF"));
        Assert.Equal("SinEfectos", AudioMixerSnapshot.InUse.name);
        Do("click Silenciar2", "click ZoomCamara", "click InvertirCamara");
        Assert.Equal("Silencio", AudioMixerSnapshot.InUse.name);
        Assert.True(Variables.Zoom && Variables.InvertirCamara);
        Assert.Equal(1, PlayerPrefs.GetInt("InvertirCamara"));
        // Signed out, the Google button uses the green color (0, 1, 65/255) and the English
        // sign-in label.
        Assert.Equal(new Color(0, 1, 65 / 255f, 1), Get<Image>("Google").color);
        Assert.Equal("Sign in with Google", Text("Texto6"));
    }

    [Fact]
    public void Job12_RobotWorkshop()
    {
        // With 25 ingots, the workshop opens on Rusty with no select button, and going back wraps
        // to Gale. Two steps forward reach Sparky, priced 20, with a 0.6 speed bar and a lock.
        Menu(() => PlayerPrefs.SetInt("Lingotes", 25));
        Do("click Robots");
        Assert.Equal("Rusty", Text("Texto11"));
        Assert.False(Active("SeleccionarRobot"));
        Do("click RobotAnterior");
        Assert.Equal("Gale", Text("Texto11"));
        Do("click RobotSiguiente", "click RobotSiguiente");
        Assert.Equal("Sparky", Text("Texto11"));
        Assert.Equal("20", Text("PrecioRobot"));
        Assert.Equal(0.6f, Obj("BarraVelocidad").transform.localScale.x, 3);
        Assert.True(Active("Candado"));
        // Buying takes 20 of the 25 ingots, leaving 5, unlocks robot 1 and saves Robot1 0.
        // Selecting it then saves IDRobot 1 and hides the select button.
        Do("click ComprarRobot");
        Assert.Equal(5, Variables.Lingotes);
        Assert.False(Variables.RobotsBloqueados[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("Robot1"));
        Do("click SeleccionarRobot");
        Assert.Equal(1, PlayerPrefs.GetInt("IDRobot"));
        Assert.False(Active("SeleccionarRobot"));
    }

    [Fact]
    public void Job13_SpellWorkshop()
    {
        // With 12 ingots and no slot picked, the buy button is off after 3.1 s, and four spell
        // slots exist.
        Menu(() => PlayerPrefs.SetInt("Lingotes", 12));
        Do("click Hechizos", "wait 3.1");
        Assert.False(On("ComprarSpell"));
        Assert.Equal(4, EngineHost.FindAll<SpellSlot>().Count());
        // Picking slot 2 shows Shield at 10. Only that slot's Pulsado object is inactive; the
        // other three stay active.
        Do("click SlotSpell(Clone) 2");
        Assert.Equal("Shield", Text("Texto15"));
        Assert.Equal("10", Text("PrecioSpell"));
        Assert.Equal(new[] { true, false, true, true }, EngineHost.FindAll<SpellSlot>().Select(s => s.Pulsado.activeSelf));
        // Buying takes 10 of 12, leaving 2, and stores one Spell1. The buy button is off again,
        // and the second slot's count shows "1".
        Do("click ComprarSpell");
        Assert.Equal(1, Variables.Cantidades[1]);
        Assert.Equal(2, Variables.Lingotes);
        Assert.Equal(1, PlayerPrefs.GetInt("Spell1"));
        Assert.False(On("ComprarSpell"));
        Assert.Equal("1", EngineHost.FindAll<SpellSlot>().ElementAt(1).goCantidad.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void Job14_LevelSelect()
    {
        // Two completed levels, with times 20 and 45, give three level toggles, 1-1 to 1-3, and 15
        // locked placeholders fill the rest of the page.
        Menu(() =>
        {
            PlayerPrefs.SetInt("Nivelescompletados", 2);
            PlayerPrefs.SetFloat("MLevel0", 20);
            PlayerPrefs.SetFloat("MLevel1", 45);
        });
        Do("click Niveles");
        Toggle[] niveles = EngineHost.FindAll<Toggle>().ToArray();
        Assert.Equal(new[] { "1-1", "1-2", "1-3" }, niveles.Select(t => t.GetComponentInChildren<Text>().text));
        Assert.Equal(15, EngineHost.Live().Count(g => g.name == "Bloqueado(Clone)"));
        // Time 20 lights all three stars; time 45 lights only the last one.
        Assert.Equal(new[] { true, true, true }, niveles[0].GetComponent<MarkStarsAuto>().Stars.Select(s => s.activeSelf));
        Assert.Equal(new[] { false, false, true }, niveles[1].GetComponent<MarkStarsAuto>().Stars.Select(s => s.activeSelf));
        // There is only one page, so both page buttons are off. Picking 1-3 sets level 3 and opens
        // the loading scene.
        Assert.False(On("PaginaSiguiente") || On("PaginaAnterior"));
        Do("click 1-3");
        Assert.Equal(3, Variables.NivelEnJuego);
        Assert.Equal("Cargando", Application.loadedLevelName);
    }

    [Fact]
    public void Job15_BestTimes()
    {
        // Only level index 4 has a time, so the board has one row: label "1-5", and 42.7 rounded
        // to "43s".
        Menu(() => PlayerPrefs.SetFloat("MLevel4", 42.7f));
        Text[] textos = Obj("Tablero").GetComponentsInChildren<Text>();
        Assert.Equal(new[] { "1-5", "43s" }, textos.Select(t => t.text));
        // The scrollbar sits at 1, and the row shows the last two of its three stars.
        Assert.Equal(1, Get<Scrollbar>("Scroll").value);
        Assert.Equal(new[] { false, true, true }, Obj("Marca(Clone)").GetComponent<MarkStarsAuto>().Stars.Select(s => s.activeSelf));
    }

    [Fact]
    public void Job16_Story()
    {
        Menu();
        // The story opens on its first line with the left arrow off. Five right clicks reach the
        // last line with animator value 6, show Aceptar, hide Saltar and turn the right arrow off.
        Do("click Historia");
        Assert.Equal("The city sleeps under the lights.", Text("Texto32"));
        Assert.False(On("StoryIzquierda"));
        Do("click StoryDerecha", "click StoryDerecha", "click StoryDerecha", "click StoryDerecha", "click StoryDerecha");
        Assert.Equal("Your heist begins now.", Text("Texto32"));
        Assert.Equal(6, Get<Animator>("Historia").GetInteger("StroyBoard"));
        Assert.True(Active("Aceptar"));
        Assert.False(Active("Saltar") || On("StoryDerecha"));
        // Aceptar returns to the main panel.
        Do("click Aceptar");
        Assert.Equal("Principal", Panel);
    }
}
