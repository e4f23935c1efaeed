using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty store and builds its scenes with the example's builders, as the
/// host does, and reads the log (Debug.Log, the Android activity's calls, vibration).
/// </summary>
public abstract class Igra
{
    protected readonly List<string> Log = new List<string>();

    protected Igra()
    {
        NovaIgra();
        Engine.Output = Log.Add;
    }

    /// <summary>A fresh install: an empty store.</summary>
    protected static void NovaIgra() => PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    /// <summary>Starts a level with its prefs as the menu leaves them, operations and vibration on.</summary>
    protected static void Nivo(int nivo, int tezina = 1, int seed = 1)
    {
        foreach (var k in new[] { "oduzimanje", "mnozenje", "deljenje", "vibr" })
            if (!PlayerPrefs.HasKey(k)) PlayerPrefs.SetInt(k, 1);
        PlayerPrefs.SetInt("tezina", tezina);
        PlayerPrefs.SetInt("nivo" + tezina, nivo);
        if (PlayerPrefs.GetInt("omogucen" + tezina) < nivo) PlayerPrefs.SetInt("omogucen" + tezina, nivo);
        Host.Start(1, seed);
        Host.Wait(0.1f);
    }

    protected static T Skripta<T>() where T : class => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static string Tekst(string name) => Obj(name).GetComponent<TextMesh>().text;
    protected static object Polje(object o, string name) =>
        o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    protected static void Postavi(object o, string name, object value) =>
        o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);

    protected static int Rezultat()
    {
        var d = Tekst("jednacina").Split(' ');
        int a = int.Parse(d[0]), b = int.Parse(d[2]);
        return d[1] == "+" ? a + b : d[1] == "-" ? a - b : d[1] == "x" ? a * b : a / b;
    }

    protected static string Dugme(bool tacno) =>
        new[] { "rez1dugme", "rez2dugme", "rez3dugme" }.First(d => (Tekst(d) == Rezultat().ToString()) == tacno);

    /// <summary>Taps an answer and waits until the board takes the next one.</summary>
    protected static void Odgovori(bool tacno = true) { Host.Click(Dugme(tacno)); Host.Wait(tacno ? 0.6f : 2.1f); }

    /// <summary>Answers the level's remaining tasks right and waits for the win screen's stars.</summary>
    protected static void Pobedi()
    {
        while (Obj("HolderZaTablu") != null) Odgovori();
        Host.Wait(5);
    }

    protected bool Logovano(string s) => Log.Any(l => l.Contains(s));
}
