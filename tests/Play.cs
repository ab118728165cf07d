// Helpers: a clean start through the host, its commands, and lookups in the running scene.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using Host;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static readonly FieldInfo[] Estado = typeof(Variables).GetFields(BindingFlags.Public | BindingFlags.Static);
    static readonly object[] Inicial = Estado.Select(f => f.GetValue(null)).ToArray();

    /// <summary>No prefs, saved games, game state or sign-in; English; nothing loaded yet.</summary>
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
        foreach (string f in Directory.GetFiles(".", "SavedGame_*.dat")) File.Delete(f);
        for (int i = 0; i < Estado.Length; i++) Estado[i].SetValue(null, Inicial[i]);
        AutoSave.isSaveNeeded = false;
        AutoSave.IG = null;
        PlayGamesPlatform.SignInFails = false;
        Social.Active = new Local();
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
    }

    /// <summary>From a clean state with the given prefs set, scene "Inicio".</summary>
    public static void Start(Action prefs = null)
    {
        Reset();
        prefs?.Invoke();
        Session.Start();
    }

    /// <summary>Straight to the menu, as a player who chose to play without Google on a first run today.</summary>
    public static void Menu(Action prefs = null)
    {
        Start(() => { PlayerPrefs.SetInt("Google", 0); PlayerPrefs.SetInt("RecomendacionDia", Today); prefs?.Invoke(); });
        Do("wait 0.1");
        Assert.Equal("0", Application.loadedLevelName);
    }

    /// <summary>Level n of the game scene, through the loading scene.</summary>
    public static void Level(int n, Action setup = null, Action prefs = null)
    {
        Menu(prefs);
        setup?.Invoke();
        Variables.NivelEnJuego = n;
        Application.LoadLevel("Cargando");
        Do("wait 0.3");
        Assert.Equal("1", Application.loadedLevelName);
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Session.Execute(c);
    }

    public static void Until(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++) Session.Frames(1);
        Assert.True(done());
    }

    /// <summary>A live object by name, active or not; null if none.</summary>
    public static GameObject Obj(string name) { return EngineHost.Live().FirstOrDefault(g => g.name == name); }
    public static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<Text>(name).text; }
    public static bool Active(string name) { return Obj(name) != null && Obj(name).activeInHierarchy; }
    public static bool On(string name) { return Get<Selectable>(name).IsInteractable(); }
    public static int Count(string part) { return EngineHost.Log.Count(l => l.Contains(part)); }
    public static string Panel { get { return Session.Panel(); } }
    public static InterfaceGame IG { get { return Get<InterfaceGame>("Canvas"); } }
    public static Transform Player { get { return GameObject.FindGameObjectWithTag("Player").transform; } }
    public static ThidPersonController Control { get { return Player.GetComponent<ThidPersonController>(); } }
    public static int Today { get { return DateTime.Now.Day; } }
}
