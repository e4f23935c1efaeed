/*
 * Drives scene 0 through Host: each test launches it with Meni on the store the base constructor
 * emptied, then clicks, presses keys or feeds raw touches. It checks the saved prefs, the active
 * panels, the sounds, the texts and the Android lines in the log. A second Meni within one test
 * keeps the store, which is how a relaunch is checked.
 */
using System.Linq;
using ArabicSupport;
using UnityEngine;
using Xunit;

/// <summary>Scene 0, the menu, from a fresh install, and the way through to a level and back.</summary>
public class MeniTest : Igra
{
    static void Meni()
    {
        Host.Start(0, 1);
        Host.Wait(0.1f);
    }

    /// <summary>
    /// GameObject.Find misses an inactive object, so a hidden panel or cross reads as false.
    /// </summary>
    static bool Aktivan(string name) => Obj(name) != null;

    [Fact]
    public void PrviEkranUpisujePocetneVrednostiIOtvaraNivoe()
    {
        // Set before the first launch: the menu fills the other keys with 1 but keeps this
        // existing 0, so the division cross shows.
        PlayerPrefs.SetInt("deljenje", 0);
        Meni();
        foreach (var k in new[] { "omogucen1", "omogucen2", "omogucen3", "nivo1", "nivo2", "nivo3", "oduzimanje", "mnozenje", "vibr" })
            Assert.Equal(1, PlayerPrefs.GetInt(k));
        Assert.Equal("local_en", PlayerPrefs.GetString("jezik"));
        Assert.Equal(0, PlayerPrefs.GetInt("deljenje"));
        Assert.True(Aktivan("IksicDeljenje"));

        // Each operation button flips its pref between 1 and 0, and its cross shows while the pref
        // is 0.
        Host.Click("DugmeMnozenje");
        Assert.Equal(0, PlayerPrefs.GetInt("mnozenje"));
        Assert.True(Aktivan("IksicMnozenje"));
        Host.Click("DugmeDeljenje");
        Assert.Equal(1, PlayerPrefs.GetInt("deljenje"));
        Assert.False(Aktivan("IksicDeljenje"));
        Host.Click("DugmeVibracija");
        Assert.Equal(0, PlayerPrefs.GetInt("vibr"));

        Host.Click("DugmeTesko");
        Assert.Equal(3, PlayerPrefs.GetInt("tezina"));
        Assert.False(Aktivan("PrviEkran"));
        Assert.True(Aktivan("NivoiRoot"));

        // With both return flags set, a relaunch opens on the picker and clears them, so their sum
        // reads 0.
        PlayerPrefs.SetInt("izdruge", 1);
        PlayerPrefs.SetInt("izdruge2", 1);
        Meni();
        Assert.True(Aktivan("NivoiRoot"));
        Assert.Equal(0, PlayerPrefs.GetInt("izdruge") + PlayerPrefs.GetInt("izdruge2"));
    }

    [Fact]
    public void BiracNivoaPokazujeKatanceIZvezdiceIPokrece()
    {
        // Opens levels 1 to 3 of difficulty 2 and gives level 2 two stars; 27 padlocks then fits
        // 30 levels with three open.
        PlayerPrefs.SetInt("omogucen2", 3);
        PlayerPrefs.SetInt("zvezdica22", 2);
        Meni();
        Host.Click("DugmeSrednje");
        Assert.Equal(27, Engine.Objects.Count(o => o.name == "Katanac"));
        Assert.Equal(2, Obj("Zvezdice2").transform.childCount - Enumerable.Range(0, 3).Count(j => !Obj("Zvezdice2").transform.GetChild(j).gameObject.activeSelf));

        // A quick drag carries on to the next page but one.
        Host.Drag("HolderNivoi", -15);
        Host.Wait(5);
        // Pages sit 20 units apart, so −40 is the third page; this position is compared to one
        // decimal place only.
        Assert.Equal(-40, Obj("HolderNivoi").transform.position.x, 1);
        Assert.Equal(0.803f, Obj("PunaTacka").transform.position.x);
        // Each arrow moves one page and the filled dot follows: 0.803 at −40, 0 at −20, and two
        // lefts from −40 reach 0.
        Host.Click("DugmeLevo");
        Assert.Equal(-20, Obj("HolderNivoi").transform.position.x);
        Assert.Equal(0, Obj("PunaTacka").transform.position.x);
        Host.Click("DugmeDesno");
        Assert.Equal(-40, Obj("HolderNivoi").transform.position.x);
        Host.Click("DugmeLevo");
        Host.Click("DugmeLevo");
        Assert.Equal(0, Obj("HolderNivoi").transform.position.x);

        Host.Click("DugmeBack");
        Assert.True(Aktivan("PrviEkran"));
        Host.Click("DugmeSrednje");
        Host.Key(KeyCode.Escape);
        Assert.True(Aktivan("PrviEkran"));
        Host.Click("DugmeSrednje");

        // A press that began on an arrow starts no level where it ends.
        Input.Simulate(Camera.main.WorldToScreenPoint(Obj("DugmeLevo").transform.position), TouchPhase.Began);
        Engine.Frame();
        Input.Simulate(Camera.main.WorldToScreenPoint(Obj("Nivo1").transform.position), TouchPhase.Ended);
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
        // Level 4 is still locked, since omogucen2 is 3, so its tap loads nothing.
        Host.Click("Nivo4");
        Assert.Equal(0, Application.loadedLevel);
        // An open level is saved as the difficulty's current level, logs its Android calls and
        // loads scene 1.
        Host.Click("Nivo3");
        Assert.Equal(3, PlayerPrefs.GetInt("nivo2"));
        Assert.True(Logovano("Android: FluriLoadLevel(3)"));
        Assert.True(Logovano("Android: ObustaviReklame()"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MuzikaSeSmenjujeAZvukKlikaGasi()
    {
        Meni();
        var zvuci = Skripta<SkriptaZaZvuke>();
        // A fresh store turns music on with track 1; the music button steps track 1, track 2, off
        // and track 1 again, and the label drops its number when off.
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(zvuci.pozadinska1.isPlaying);
        Assert.Equal("Music 1", Tekst("TekstMuzika"));
        Host.Click("DugmeMuzika");
        Assert.True(zvuci.pozadinska2.isPlaying);
        Assert.Equal("Music 2", Tekst("TekstMuzika"));
        Host.Click("DugmeMuzika");
        Assert.False(zvuci.pozadinska1.isPlaying || zvuci.pozadinska2.isPlaying);
        Assert.Equal("Music ", Tekst("TekstMuzika"));
        Assert.True(Aktivan("IksicMusic"));
        Host.Click("DugmeMuzika");
        Assert.True(zvuci.pozadinska1.isPlaying);
        Assert.False(Aktivan("IksicMusic"));

        // The effects button sets the click volume to 0 or 1 and shows its cross at 0.
        Host.Click("DugmeZvuk");
        Assert.Equal(0, zvuci.zvukzaklik.volume);
        Assert.True(Aktivan("IksicSoundEffects"));
        Host.Click("DugmeZvuk");
        Assert.Equal(1, zvuci.zvukzaklik.volume);
        zvuci.zvukzaklik.Stop();
        Host.Click("DugmeOduzimanje");
        Assert.True(zvuci.zvukzaklik.isPlaying);
    }

    [Fact]
    public void TekstoviMenijaNaSacuvanomJeziku()
    {
        Meni();
        Assert.Equal("Play", Tekst("Tekst0"));
        Assert.Equal("Solve the sums before\nthe zombies reach\nyou!", Tekst("Tekst5"));
        Assert.Equal("Music", PlayerPrefs.GetString("tekstzamuziku"));

        PlayerPrefs.SetString("jezik", "local_ar");
        Meni();
        // On screen the Arabic word goes through ArabicFixer, while the saved music word stays
        // plain.
        Assert.Equal(ArabicFixer.Fix("العب"), Tekst("Tekst0"));
        Assert.Equal("الموسيقى", PlayerPrefs.GetString("tekstzamuziku"));
    }

    [Fact]
    public void WSmenjujeJezikePodesavanja()
    {
        Meni();
        Assert.Equal("Language", Tekst("Podesavanja0"));
        Assert.Equal("Choose the\noperations\nyou want", Tekst("Podesavanja7"));
        // Entry i is the label after i + 1 presses of W; twenty presses pass through the languages
        // with no exception logged and leave jzzzz at 0.
        var natpisi = Enumerable.Range(0, 20).Select(i => { Host.Key(KeyCode.W); return Tekst("Podesavanja0"); }).ToList();
        Assert.Equal("Language", natpisi[0]);
        Assert.Equal("Sprache", natpisi[5]);
        Assert.Equal(ArabicFixer.Fix("اللغة"), natpisi[1]);
        Assert.DoesNotContain(Log, l => l.Contains("Exception"));
        Assert.Equal(0, PlayerPrefs.GetInt("jzzzz"));
    }

    [Fact]
    public void OdPrvogPokretanjaDoNivoaINazad()
    {
        Meni();
        Host.Click("DugmeLako");
        Host.Click("Nivo1");
        Host.Wait(0.1f);
        Assert.Matches(@"^\d+ [-+x÷] \d+$", Tekst("jednacina"));
        Odgovori();
        Assert.Equal("Tacno", Tekst("tacnonetacno"));
        Host.Wait(17);
        Host.Click("DugmeMenu");
        Host.Wait(0.1f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Aktivan("NivoiRoot"));
        Assert.Equal(0, PlayerPrefs.GetInt("izdruge"));
    }
}
