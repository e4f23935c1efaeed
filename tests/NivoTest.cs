/*
 * Tests scene 1, a level, started by Nivo at difficulty 1. They reach zombies through the static
 * SkriptaZaZombije.zombiji, answer with Odgovori or plain clicks, and let time pass with
 * Host.Wait. They check health, texts, prefs, the overlay rectangles drawn, and the Android and
 * vibration lines in the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene 1, a level, and the rules it rests on.</summary>
public class NivoTest : Igra
{
    [Fact]
    public void TacanAlatPogadjaPrvogZombijaJednomANetacanNikoga()
    {
        // A right answer throws one tool: the first zombie drops from 4 to 0 in that hit, while
        // all the others keep 4.
        Nivo(1);
        var zombiji = SkriptaZaZombije.zombiji.Select(z => z.GetComponent<brainiacprati>()).ToList();
        Odgovori();
        Host.Wait(1);
        Assert.Equal(0, zombiji[0].health);
        Assert.All(zombiji.Skip(1), z => Assert.Equal(4, z.health));

        // The tool that is left is not flagged right; enabling its collider and replaying its clip
        // by hand sends it through the zombies without harming any of them.
        var alat = Engine.Objects.Select(o => o.GetComponent<Kolizija>()).First(k => k != null);
        Assert.False(alat.tacno);
        alat.collider.enabled = true;
        alat.animation.Play(alat.animation.clip.name);
        Host.Wait(1.2f);
        Assert.All(zombiji.Skip(1), z => Assert.Equal(4, z.health));
    }

    [Fact]
    public void NivoSePostavlja()
    {
        Nivo(10);
        Assert.Equal("pozadina2", Obj("Pozadina").renderer.material.mainTexture.name);
        Assert.Equal(12, SkriptaZaZombije.zombiji.Length);
        Assert.Equal(new[] { 4, 8 }, SkriptaZaZombije.zombiji.Select(z => z.GetComponent<brainiacprati>().health).Distinct());
        Assert.Equal(-1.7f, Obj("Geek").transform.position.x);
        Assert.Matches(@"^\d+ \+ \d+$", Tekst("jednacina"));
    }

    [Fact]
    public void OdgovaranjeBacaAlatIliCrveniIvice()
    {
        Nivo(1);
        // The first task answered at once scores 20, and on a fresh store the high score follows
        // it to 20.
        Odgovori();
        Assert.Equal("20", Tekst("poeni"));
        Assert.Equal("20", Tekst("highscore"));
        Assert.Equal("Tacno", Tekst("tacnonetacno"));
        Host.Wait(1);
        Assert.False(SkriptaZaZombije.zombiji[0].GetComponent<brainiacprati>().ziv);

        var zadatak = Tekst("jednacina");
        Host.Click(Dugme(false));
        Assert.Equal("NEZNALICEEEE!!!", Tekst("tacnonetacno"));
        // The red edges on a 1280 × 720 screen: top and left strips 144 and 128 deep, and their
        // opposite twins drawn from the far corner with negative sizes.
        Assert.Equal(new[] { "(0, 0, 1280, 144)", "(1280, 720, -1280, -144)", "(0, 0, 128, 720)", "(1280, 720, -128, -720)" },
            Engine.Drawn.Select(d => d.position.ToString()));
        Assert.True(Obj("zvukzapromasaj").GetComponent<AudioSource>().isPlaying);
        Host.Wait(2.1f);
        Assert.Empty(Engine.Drawn);
        Assert.Equal("20", Tekst("poeni"));
        Assert.NotEqual(zadatak, Tekst("jednacina") + Tekst("rez1dugme") + Tekst("rez2dugme"));
    }

    [Fact]
    public void PobedaCuvaZvezdiceOtkljucavaIVodiDalje()
    {
        Nivo(1);
        // Pobedi answers ten tasks 0.6 s apart, each worth 20, so the score is 200, enough for
        // three stars and the unlock of level 2.
        Pobedi();
        Assert.NotNull(Obj("YouWon"));
        Assert.Equal(3, PlayerPrefs.GetInt("zvezdica11"));
        Assert.Equal(2, PlayerPrefs.GetInt("omogucen1"));
        Assert.Equal(200, PlayerPrefs.GetInt("high1"));
        Assert.True(Logovano("Android: Chartboost()"));

        Host.Click("DugmeNextLevel");
        Host.Wait(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("nivo1"));
        Assert.True(Logovano("Android: FluriNextLevelWon(2)"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(44, SkriptaZaZombije.zombiji.Sum(z => z.GetComponent<brainiacprati>().health));
    }

    [Fact]
    public void ZombiKojiStigneNapadaIPosleGubi()
    {
        Nivo(1);
        // With no answers a zombie reaches the hero by 11.5 s and the phone vibrates; the lose
        // screen follows by 13.1 s and stops time.
        Host.Wait(11.5f);
        Assert.True(Logovano("Vibrate"));
        Assert.Null(Obj("YouLost"));
        Host.Wait(1.6f);
        Assert.NotNull(Obj("YouLost"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Logovano("Android: Chartboost()"));
        Host.Click("DugmeRestart");
        Assert.True(Logovano("Android: FluriRestartLost(1)"));
        Assert.NotNull(Obj("HolderZaTablu"));

        PlayerPrefs.SetInt("vibr", 0);
        Log.Clear();
        Host.Wait(12.7f);
        Assert.False(Logovano("Vibrate"));
        Host.Click("DugmeMenu");
        Assert.True(Logovano("Android: FluriMeniLost(1)"));
        Host.Wait(0.1f);
        Assert.NotNull(Obj("NivoiRoot"));
    }

    [Fact]
    public void ZvukNivoaSeMenjaIGasi()
    {
        Nivo(1);
        var zvuci = Skripta<SkriptaZaZvukeGlavna>();
        // Here the pause panel carries the music button, and its label shows just the track
        // number, as " 2".
        Assert.True(zvuci.pozadinska1.isPlaying);
        Host.Click("dugmepauza");
        Host.Click("DugmeMuzika");
        Assert.True(zvuci.pozadinska2.isPlaying);
        Assert.Equal(" 2", zvuci.TekstMuzika.text);
        Host.Click("DugmeMuzika");
        Assert.False(zvuci.pozadinska1.isPlaying || zvuci.pozadinska2.isPlaying);
        Assert.NotNull(Obj("IksicMusic"));
        Host.Click("DugmeMuzika");
        Assert.True(zvuci.pozadinska1.isPlaying);

        // The effects button mutes the effect sources checked here, and a second click brings
        // their volume back to 1.
        Host.Click("DugmeZvuk");
        Assert.All(new[] { zvuci.zvukzaklik, zvuci.zvukzaudarac, zvuci.zvukzapromasaj, zvuci.zvukzaZvezdicu3, zvuci.zvukzaSestarILenjire9 }, s => Assert.Equal(0, s.volume));
        Assert.NotNull(Obj("IksicSoundEffects"));
        Host.Click("DugmeZvuk");
        Assert.Equal(1, zvuci.zvukzaOlovku1.volume);
    }

    [Fact]
    public void KvadratiDobijajuUV()
    {
        Nivo(1);
        // Each quad gets one cell of its atlas: the cloud a 0.25 × 0.125 cell at (0, 0.5), the
        // grass a 0.5 × 0.25 cell at the same corner.
        Assert.Equal(new[] { (0f, 0.5f), (0.25f, 0.5f), (0f, 0.625f), (0.25f, 0.625f) }, Obj("Oblak").GetComponent<MeshFilter>().mesh.uv.Select(v => (v.x, v.y)));
        Assert.Equal(new[] { (0f, 0.5f), (0.5f, 0.5f), (0f, 0.75f), (0.5f, 0.75f) }, Obj("Trava").GetComponent<MeshFilter>().mesh.uv.Select(v => (v.x, v.y)));
        Assert.Null(Obj("Oblak").GetComponent<SkriptaZaBoje>());
    }
}
