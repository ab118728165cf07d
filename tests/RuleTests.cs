// The rules the jobs rest on: their thresholds, branches and error paths.
using System.Linq;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Checks single game rules, often by setting Variables or calling game methods directly instead of
/// playing through. The rules covered are the save text format and its merge, star thresholds,
/// level paging, win rewards, ad spacing, shields, shop prices, spell stock, load defaults,
/// localized loading text, map bounds and failed sign-in. Each test begins with Reset, Start, Menu
/// or Level, so the shared statics and prefs start fresh.
/// </summary>
public class RuleTests
{
    [Fact]
    public void SaveDataBundle_TextFormAndMerge()
    {
        Reset();
        Variables.Nivelescompletados = 5; Variables.Lingotes = 12; Variables.IDRobot = 1;
        Variables.RobotsBloqueados = new[] { false, false, true };
        Variables.Cantidades = new[] { 1, 3 };
        Variables.Marks = new[] { 20.5f, 0 };
        // The save text is slash-separated: completed levels, ingots, robot id and a 0 field,
        // followed by dash-joined lists built from the robot flags, the spell counts and the
        // times, such as 20.5 and 0 becoming "20.5-0".
        Assert.Equal("5/12/1/0/1-0-1/1-3/20.5-0", Encoding.UTF8.GetString(SaveDataBundle.ToByteArray()));

        Variables.Nivelescompletados = 7; Variables.Lingotes = 3; Variables.IDRobot = 0;
        Variables.RobotsBloqueados = new[] { false, true, true, false };
        Variables.Cantidades = new[] { 1, 5, 0 };
        Variables.Marks = new[] { 25f, 0, 15 };
        // Merging keeps the larger completed count (7 over 6) and ingot total (12 over 3) and
        // takes the saved robot id 2. It keeps the larger spell count at each index. For times it
        // keeps the smaller non-zero one: 20.5 beats 25, 10 fills a 0, and 15 beats 30. MLevel1
        // gets 10.
        SaveDataBundle.FromByteArray(Encoding.UTF8.GetBytes("6/12/2/0/1-0-1-1/1-3-2/20.5-10-30"));
        Assert.Equal(7, Variables.Nivelescompletados);
        Assert.Equal(12, Variables.Lingotes);
        Assert.Equal(2, Variables.IDRobot);
        Assert.Equal(new[] { false, false, true, false }, Variables.RobotsBloqueados);
        Assert.Equal(new[] { 1, 5, 2 }, Variables.Cantidades);
        Assert.Equal(new[] { 20.5f, 10, 15 }, Variables.Marks);
        Assert.Equal(10, PlayerPrefs.GetFloat("MLevel1"));

        // A malformed save text leaves the ingot count unchanged.
        SaveDataBundle.FromByteArray(Encoding.UTF8.GetBytes("x/99"));
        Assert.Equal(12, Variables.Lingotes);
    }

    [Fact]
    public void LevelInfo_StarThresholds()
    {
        Reset();
        // Reference time is 10. A time of 15 earns 3 stars, 15.5 and 20 earn 2, 20.5 earns 1, and
        // no time (0) earns 0, so 1.5 and 2 times the reference are the inclusive bounds.
        LevelInfo nivel = new LevelInfo { ID = 0, MarkRef = 10 };
        int Estrellas(float mark) { Variables.Marks = new[] { mark }; return nivel.GetStars(); }
        Assert.Equal(new[] { 3, 2, 2, 1, 0 }, new[] { 15f, 15.5f, 20, 20.5f, 0 }.Select(Estrellas));
    }

    [Fact]
    public void LevelsManaguer_LastPageHoldsTheRest()
    {
        Menu();
        LevelsManaguer levels = Get<LevelsManaguer>("Niveles");
        levels.DBLevels = ScriptableObject.CreateInstance<LevelDatabase>();
        // Twenty levels, six per floor, are injected, and Start is re-sent so the manager rebuilds
        // from them. The pages shown hold 18 and 2.
        levels.DBLevels.levels = Enumerable.Range(0, 20).Select(i => new LevelInfo { ID = i, Planta = i / 6 + 1, Nivel = i % 6 + 1 }).ToArray();
        levels.GONLevel.GetComponent<MarkStarsAuto>().LevelsDatabase = levels.DBLevels;
        Variables.Marks = new float[20];
        Obj("Niveles").SendMessage("Start");
        Do("click Niveles", "click PaginaSiguiente");
        Assert.Equal(2, Obj("Pagina").transform.childCount);
        Assert.EndsWith("2</color> / 2", Text("Paginacion"));
        Assert.False(On("PaginaSiguiente"));
        Assert.True(On("PaginaAnterior"));
        Do("click PaginaAnterior");
        Assert.Equal(18, Obj("Pagina").transform.childCount);
    }

    [Fact]
    public void Win_StarsRecordAndProgressRules()
    {
        // The saved best is 10, with three levels completed. A win after 35 s gives 2 stars and 8
        // ingots, shows no record, keeps the best at 10 and does not raise the completed count.
        Level(1, prefs: () => { PlayerPrefs.SetFloat("MLevel0", 10); PlayerPrefs.SetInt("Nivelescompletados", 3); });
        Do("wait 35", "touch Meta1");
        Assert.Equal(2, Get<Animator>("Canvas").GetInteger("Estrellas"));
        Assert.Equal(8, Variables.Lingotes);
        Assert.False(Active("Record"));
        Assert.Equal(10, Variables.Marks[0]);
        Assert.Equal(3, Variables.Nivelescompletados);

        // After a restart, 45 s more gives 1 star and 5 more ingots, 8 to 13.
        IG.VolverEmpezar();
        Do("wait 45", "touch Meta1");
        Assert.Equal(1, Get<Animator>("Canvas").GetInteger("Estrellas"));
        Assert.Equal(13, Variables.Lingotes);
    }

    [Fact]
    public void ShowAd_AtMostEvery120Seconds()
    {
        Level(1);
        // Two quick deaths log two events but only one interstitial. After 120 s, a third death
        // shows a second interstitial.
        Do("touch Roca(Clone)", "wait 0.4", "touch Roca(Clone)", "wait 0.4");
        Assert.Equal(2, Count("Level/Died"));
        Assert.Equal(1, Count("Interstitial shown"));
        Do("wait 120", "touch Roca(Clone)");
        Assert.Equal(2, Count("Interstitial shown"));
    }

    [Fact]
    public void Muere_ShieldAbsorbsOneHitUnlessIgnored()
    {
        Level(1);
        // With EvitarEscudo set, the rock kills despite the shield. The spikes then use the shield
        // up without a death, and a second spike touch kills.
        IG.TieneEscudo = true;
        Get<Muerte>("Roca(Clone)").EvitarEscudo = true;
        Do("touch Roca(Clone)", "wait 0.4");
        Assert.Equal(1, Count("Level/Died"));
        IG.TieneEscudo = true;
        Until(() => Get<Animator>("Pinchos").GetBool("Open"));
        Do("touch Pinchos");
        Assert.False(IG.TieneEscudo);
        Assert.Equal(1, Count("Level/Died"));
        Do("touch Pinchos");
        Assert.Equal(2, Count("Level/Died"));
    }

    [Fact]
    public void TallerRobots_WrapAndExactPrice()
    {
        // With 20 ingots and Robot4 pref 0, going back from the first robot wraps to Phantom. Two
        // steps on, buying is on; one more step turns it off.
        Menu(() => { PlayerPrefs.SetInt("Lingotes", 20); PlayerPrefs.SetInt("Robot4", 0); });
        Do("click Robots", "click RobotAnterior");
        Assert.Equal("Phantom", Text("Texto11"));
        Do("click RobotSiguiente", "click RobotSiguiente");
        Assert.True(On("ComprarRobot"));
        Do("click RobotSiguiente");
        Assert.False(On("ComprarRobot"));
    }

    [Fact]
    public void TallerSpells_BuyRules()
    {
        // With 10 ingots, buying is off for slot 1, on for slot 2 and off for slot 3.
        Menu(() => PlayerPrefs.SetInt("Lingotes", 10));
        Do("click Hechizos", "click SlotSpell(Clone) 1");
        Assert.False(On("ComprarSpell"));
        Do("click SlotSpell(Clone) 2");
        Assert.True(On("ComprarSpell"));
        Do("click SlotSpell(Clone) 3");
        Assert.False(On("ComprarSpell"));
    }

    [Fact]
    public void SpellSlot_ZeroStock()
    {
        Menu();
        // Every spell slot in the shop is clickable after the wait.
        Do("click Hechizos", "wait 3.1");
        Assert.True(On("SlotSpell(Clone)") && EngineHost.FindAll<Button>().Where(b => b.name == "SlotSpell(Clone)").All(b => b.IsInteractable()));

        // In play, using the only charge leaves 0 and keeps the HUD slot off past the cooldown. A
        // direct UsarSpell call does not take the stock below 0.
        Level(1, () => { Variables.IDSpell = 1; Variables.Cantidades = new[] { 1, 1, 0, 0 }; });
        Do("click SpellHUD", "wait 3.1");
        Assert.Equal(0, Variables.Cantidades[1]);
        Assert.False(On("SpellHUD"));
        Get<SpellSlot>("SpellHUD").UsarSpell();
        Assert.Equal(0, Variables.Cantidades[1]);
    }

    [Fact]
    public void CargarPartida_Defaults()
    {
        // Only a few prefs are set before a direct host start. The ingots already in Variables
        // stay 7, spell 0 defaults to 1, robot 0 ends unlocked and robot 1 locked, all settings
        // are off, and there are 18 zero times.
        Reset();
        Variables.Lingotes = 7;
        PlayerPrefs.SetInt("Google", 0);
        PlayerPrefs.SetInt("Spell0", 0);
        PlayerPrefs.SetInt("Robot0", 1);
        PlayerPrefs.SetInt("Robot1", 1);
        Host.Session.Start();
        Assert.Equal(7, Variables.Lingotes);
        Assert.Equal(1, Variables.Cantidades[0]);
        Assert.False(Variables.RobotsBloqueados[0]);
        Assert.True(Variables.RobotsBloqueados[1]);
        Assert.False(Variables.Mute1 || Variables.Mute2 || Variables.Zoom || Variables.InvertirCamara);
        Assert.Equal(new float[18], Variables.Marks);
    }

    [Fact]
    public void TraductorLoging_CargandoWithN()
    {
        Start();
        TraductorLoging textos = Get<TraductorLoging>("Logging");
        // With n 2, both texts read the English sign-in text followed by " 2". With n 0, the
        // number is left out.
        textos.Cargando("Carga.Logeando", 2);
        Assert.Equal("Signing in... 2", Text("Texto0"));
        Assert.Equal("Signing in... 2", Text("Texto7"));
        textos.Cargando("Carga.Cargando", 0);
        Assert.Equal("Loading...", Text("Texto7"));
    }

    [Fact]
    public void PosicionPorNivel_PanBoundsAndRanges()
    {
        // Level 7's map camera starts at size 25. Four right pans keep the right button on, and
        // the fifth ends at x 906 and turns it off. One step left and one down bring right and up
        // back on.
        Level(7);
        Assert.Equal(25, Get<Camera>("CamaraMapa").orthographicSize);
        Do("click Mapa", "click MapaDerecha", "click MapaDerecha", "click MapaDerecha", "click MapaDerecha");
        Assert.True(On("MapaDerecha"));
        Do("click MapaDerecha");
        Assert.False(On("MapaDerecha"));
        Assert.Equal(906, Obj("CamaraMapa").transform.position.x, 3);
        Do("click MapaIzquierda", "click MapaAbajo");
        Assert.True(On("MapaDerecha") && On("MapaArriba"));
    }

    [Fact]
    public void SignInFailing()
    {
        // With sign-in set to fail, the automatic attempt made because of the Google pref still
        // ends in the menu, unauthenticated.
        Start(() => { PlayGamesPlatform.SignInFails = true; PlayerPrefs.SetInt("Google", 1); });
        Do("wait 0.1");
        Assert.False(Social.localUser.authenticated);
        Assert.Equal("0", Application.loadedLevelName);

        // Without the pref, a failed attempt through the ConectarGoogle button also ends in the
        // menu.
        Start(() => PlayGamesPlatform.SignInFails = true);
        Do("wait 1", "click ConectarGoogle", "wait 0.1");
        Assert.False(Social.localUser.authenticated);
        Assert.Equal("0", Application.loadedLevelName);
    }
}
