/*
 * Tests the level's panels, each from a level started by Nivo. It covers the pause and quit flow
 * with Time.timeScale, the level 5 unlock that waits on a watched video, the stored high score,
 * and a milestone post logged as Face(n) only once.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene 1's panels: pause and quit, the video gate of levels 6 and 16, the saved high
/// score and the milestone posts.</summary>
public class PauzaTest : Igra
{
    [Fact]
    public void PauzaNastavljaObnavljaZadatakIliPitaZaIzlaz()
    {
        Nivo(1);
        var generate = Skripta<Generate>();
        Host.Run("pause");
        Assert.NotNull(Obj("HolderPauza"));
        Assert.Equal(0, Time.timeScale);
        Host.Click("DugmeNastavi");
        Assert.Null(Obj("HolderPauza"));
        Assert.Equal(1, Time.timeScale);

        Host.Click("dugmeback");
        Assert.NotNull(Obj("HolderPauza"));
        int zadataka = (int)Polje(generate, "brojklikova");
        // Restart from pause draws a new task, which raises the private counter brojklikova by
        // one.
        Host.Click("DugmeRestart");
        Assert.Null(Obj("HolderPauza"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(zadataka + 1, (int)Polje(generate, "brojklikova"));

        // Escape opens pause and Izlaz swaps it for the quit dialog with time still stopped; both
        // No and Escape lead back to pause.
        Host.Key(KeyCode.Escape);
        Host.Click("DugmeIzlaz");
        Assert.NotNull(Obj("HolderQuit"));
        Assert.Null(Obj("HolderPauza"));
        Assert.Equal(0, Time.timeScale);
        Host.Click("DugmeNo");
        Assert.NotNull(Obj("HolderPauza"));
        Host.Click("DugmeIzlaz");
        Host.Key(KeyCode.Escape);
        Assert.NotNull(Obj("HolderPauza"));
        Assert.Null(Obj("HolderQuit"));
        Host.Click("DugmeIzlaz");
        Host.Click("DugmeYes");
        Host.Wait(0.1f);
        Assert.NotNull(Obj("NivoiRoot"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void VideoOtvaraKapijuNivoaSest()
    {
        Nivo(5);
        // Level 5 logs the online check after 11 answers; the "da" reply marks the player online,
        // so the win keeps level 6 locked and skips Chartboost.
        for (int i = 0; i < 11; i++) Odgovori();
        Assert.True(Logovano("Android: ProveriOnline()"));
        Host.Send("Komunikacija", "OnlineDaNe", "da");
        Pobedi();
        Assert.Equal(5, PlayerPrefs.GetInt("omogucen1"));
        Assert.False(Logovano("Android: Chartboost()"));

        Host.Click("DugmeNextLevel");
        Assert.NotNull(Obj("DijalogPleaseWatch"));
        Host.Click("DugmeZatvori");
        Assert.Null(Obj("DijalogPleaseWatch"));
        Host.Click("DugmeNextLevel");
        // The video is requested on Android; only the Odgledao reply of "da" unlocks level 6 and
        // loads it.
        Host.Click("DugmeGledaj");
        Assert.True(Logovano("Android: PustiVideo()"));
        Host.Send("DijalogPleaseWatch", "Odgledao", "da");
        Host.Wait(0.1f);
        Assert.Equal(6, PlayerPrefs.GetInt("omogucen1"));
        Assert.Equal(6, PlayerPrefs.GetInt("nivo1"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Logovano("nivo iz Generate: 6"));
    }

    [Fact]
    public void NajboljiRezultatOstajeIzRanijihPokusaja()
    {
        PlayerPrefs.SetInt("high1", 150);
        Nivo(1);
        // A stored best of 150 shows from the start and beats the new score until the win's 200
        // replaces it.
        Assert.Equal("150", Tekst("highscore"));
        Odgovori();
        Assert.Equal("150", Tekst("highscore"));
        Pobedi();
        Assert.Equal(200, PlayerPrefs.GetInt("high1"));

        Nivo(1);
        Assert.Equal("200", Tekst("highscore"));
        // The 3 s wait costs points on the first answer, so this win scores under 200 and the best
        // stays.
        Host.Wait(3);
        Pobedi();
        Assert.Equal(200, PlayerPrefs.GetInt("high1"));
    }

    [Fact]
    public void PrekretnicaSeObjavljujeJednom()
    {
        Nivo(1);
        Pobedi();
        Host.Click("DugmeRestart");
        // Two wins of level 1, left by Restart and then Menu, still post Face(1) only once.
        Assert.Single(Log, l => l == "Android: Face(1)");
        Host.Wait(0.1f);
        Pobedi();
        Host.Click("DugmeMenu");
        Assert.Single(Log, l => l == "Android: Face(1)");

        Log.Clear();
        PlayerPrefs.SetInt("facebook", 1);
        Nivo(3);
        Pobedi();
        Host.Click("DugmeFacebook");
        Host.Click("DugmeMenu");
        Assert.Single(Log, l => l == "Android: Face(3)");
    }
}
