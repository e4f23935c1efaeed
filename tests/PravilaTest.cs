/*
 * Checks the level's rules by setting prefs, starting a level, and then reading forty generated
 * tasks through Zadaci or driving answers, private fields and messages such as ZaZvezdice, Provera
 * and NextLevel by hand. Cases that reuse one test call NovaIgra first, since Nivo only adds
 * missing keys and would keep the last case's prefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that a level rests on: tasks, scoring, winning, stars, unlocking.</summary>
public class PravilaTest : Igra
{
    /// <summary>The operands and operation of 40 tasks of the level, with the settings given off.</summary>
    static List<string[]> Zadaci(int nivo, params string[] iskljuceno)
    {
        NovaIgra();
        foreach (var k in iskljuceno) PlayerPrefs.SetInt(k, 0);
        Nivo(nivo);
        var zadaci = new List<string[]>();
        for (int i = 0; i < 40; i++)
        {
            // Each message draws a new task in place; a row holds the two operands and the sign at
            // 0 to 2, the three offered answers, then the result.
            Obj("Generate").SendMessage("IzPauzeDaGenerise");
            zadaci.Add(Tekst("jednacina").Split(' ').Concat(new[] { Tekst("rez1dugme"), Tekst("rez2dugme"), Tekst("rez3dugme"), Rezultat().ToString() }).ToArray());
        }
        return zadaci;
    }

    static string Operacije(List<string[]> zadaci) => string.Concat(zadaci.Select(z => z[1]).Distinct().OrderBy(o => o));

    [Fact]
    public void TablicaNivoaIZamenaIskljucenihOperacija()
    {
        // Level 1 adds operands 0 to 11, levels 4 and 19 subtract, 11 multiplies and 21 divides; a
        // turned-off operation falls down the chain ÷, x, −, +, and level 4's additions can exceed
        // 11.
        var prvi = Zadaci(1);
        Assert.Equal("+", Operacije(prvi));
        Assert.All(prvi, z => Assert.InRange(int.Parse(z[0]), 0, 11));
        Assert.Equal("-", Operacije(Zadaci(4)));
        var bezOduzimanja = Zadaci(4, "oduzimanje");
        Assert.Equal("+", Operacije(bezOduzimanja));
        Assert.Contains(bezOduzimanja, z => int.Parse(z[0]) > 11);
        Assert.Equal("x", Operacije(Zadaci(11)));
        Assert.Equal("-", Operacije(Zadaci(11, "mnozenje")));
        Assert.Equal("+", Operacije(Zadaci(11, "mnozenje", "oduzimanje")));
        Assert.Equal("÷", Operacije(Zadaci(21)));
        Assert.Equal("x", Operacije(Zadaci(21, "deljenje")));
        Assert.Equal("-", Operacije(Zadaci(19)));
        Assert.Equal("+", Operacije(Zadaci(20, "mnozenje", "oduzimanje")));

        // Above level 25 each answered task picks its operation anew among those on.
        NovaIgra();
        Nivo(28);
        var operacije = new HashSet<string>();
        for (int i = 0; i < 8; i++) { operacije.Add(Tekst("jednacina").Split(' ')[1]); Odgovori(); }
        Assert.Equal(new HashSet<string> { "x", "÷" }, operacije);
    }

    [Fact]
    public void PonudjeniOdgovoriSuRazlicitiINenegativni()
    {
        // Each option is 0 or at most two steps from the result, the step being the smaller factor
        // for x and 1 otherwise; for 3 x 7 = 21 options come from 0, 15, 18, 21, 24, 27.
        foreach (var nivo in new[] { 1, 4, 11, 21 })
            foreach (var z in Zadaci(nivo))
            {
                var ponudjeni = z.Skip(3).Take(3).Select(int.Parse).ToList();
                int rezultat = int.Parse(z[6]), korak = z[1] == "x" ? System.Math.Min(int.Parse(z[0]), int.Parse(z[2])) : 1;
                Assert.Equal(3, ponudjeni.Distinct().Count());
                Assert.Contains(rezultat, ponudjeni);
                Assert.All(ponudjeni, p => Assert.True(p == 0 || p >= 0 && (p - rezultat) % korak == 0 && System.Math.Abs(p - rezultat) <= 2 * korak, string.Join(" ", z)));
            }
    }

    [Fact]
    public void BrziOdgovorDonosiViseBodova()
    {
        Nivo(1);
        var poeni = new List<string>();
        // Each wait adds to the 0.6 s Odgovori already leaves, and the points per answer fall 20,
        // 15, 12, 8, 5, 3, 1, as the running totals show.
        foreach (var cekanje in new[] { 0, 0.5f, 1.1f, 1.6f, 2.5f, 4, 6 })
        {
            Host.Wait(cekanje);
            Odgovori();
            poeni.Add(Tekst("poeni"));
        }
        Assert.Equal(new[] { "20", "35", "47", "55", "60", "63", "64" }, poeni);
    }

    [Fact]
    public void PobedaTekNaTacnomBrojuTacnihOdgovora()
    {
        Nivo(1);
        // Level 1 is won on the tenth right answer: the online check comes after eight, a wrong
        // one does not count, and the win screen follows 2.6 s after the board goes.
        for (int i = 0; i < 8; i++) Odgovori();
        Assert.True(Logovano("Android: ProveriOnline()"));
        Odgovori(false);
        Odgovori();
        Assert.NotNull(Obj("HolderZaTablu"));
        Host.Click(Dugme(true));
        Assert.Null(Obj("HolderZaTablu"));
        Assert.Null(Obj("YouWon"));
        Host.Wait(2.6f);
        Assert.NotNull(Obj("YouWon"));
    }

    [Fact]
    public void ZvezdicePoPragovima()
    {
        Nivo(1);
        var generate = Skripta<Generate>();
        // Score is set by reflection and ZaZvezdice sent by hand; above 60 earns one star, above
        // 80 two, above 100 three, saved as zvezdica11.
        generate.YouWon.SetActive(true);
        foreach (var (skor, zvezdice) in new[] { (60, 0), (61, 1), (80, 1), (81, 2), (100, 2), (101, 3) })
        {
            Postavi(generate, "skor", skor);
            Obj("Generate").SendMessage("ZaZvezdice");
            Host.Wait(3);
            Assert.Equal(zvezdice, new[] { "Zvezdica1", "Zvezdica2", "Zvezdica3" }.Count(z => Obj(z) != null));
            Assert.Equal(zvezdice, PlayerPrefs.GetInt("zvezdica11", -1));
        }
    }

    [Fact]
    public void ProveraOtkljucavaSledeciNivoOsimKadSeCekaVideo()
    {
        // Rows are level, unlocked so far, online, unlocked after, video index: a win unlocks the
        // next level but never lowers the unlock, stops at 30, and online at 5 or 15 saves video 1
        // or 2 instead.
        foreach (var (nivo, omogucen, online, posle, video) in new[] {
            (7, 7, false, 8, 0), (3, 8, false, 8, 0), (5, 5, false, 6, 0), (5, 5, true, 5, 1), (15, 15, true, 15, 2), (30, 30, false, 30, 0) })
        {
            NovaIgra();
            PlayerPrefs.SetInt("omogucen1", omogucen);
            Nivo(nivo);
            if (online) Obj("Komunikacija").SendMessage("OnlineDaNe", "da");
            Skripta<Generate>().YouWon.SendMessage("Provera");
            Assert.Equal(posle, PlayerPrefs.GetInt("omogucen1"));
            Assert.Equal(video, PlayerPrefs.GetInt("rbvidea"));
        }
    }

    [Fact]
    public void PosleTridesetogNivoaSledecaTezinaPaMeni()
    {
        // After level 30 of difficulty 1, NextLevel moves to difficulty 2 at its saved level 4 and
        // keeps 30 for difficulty 1; on difficulty 3 it returns to the menu.
        PlayerPrefs.SetInt("nivo2", 4);
        Nivo(30, 1);
        Skripta<Generate>().YouWon.SendMessage("NextLevel");
        Host.Wait(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("tezina"));
        Assert.Equal(30, PlayerPrefs.GetInt("nivo1"));
        Assert.True(Logovano("Android: FluriNextLevelWon(4)"));
        Assert.True(Logovano("nivo iz Generate: 4"));

        Nivo(30, 3);
        Skripta<Generate>().YouWon.SendMessage("NextLevel");
        Host.Wait(0.1f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(Obj("NivoiRoot"));
        Assert.Equal(3, PlayerPrefs.GetInt("tezina"));
    }

    [Fact]
    public void UdaracOdbacujePaUbijaZombija()
    {
        Nivo(3);
        // Zombie 8 of level 3 starts at health 8: one hit takes 4, pushes it 0.25 back in x, shows
        // Bum and adds one particle clone.
        var zombi = SkriptaZaZombije.zombiji[8].GetComponent<brainiacprati>();
        float x = zombi.transform.position.x;
        int partikli = Engine.Objects.Count(o => o.name == "partikli(Clone)");
        zombi.Damage();
        Assert.Equal(4, zombi.health);
        Assert.Equal(x + 0.25f, zombi.transform.position.x, 3);
        Assert.NotNull(Obj("Bum"));
        Assert.Equal(partikli + 1, Engine.Objects.Count(o => o.name == "partikli(Clone)"));
        Assert.True(zombi.ziv);

        // The second hit kills: collider off, unparented, z set to 26 (10 × 0.8 + 18), the death
        // clip playing, and nine zombies left under TatkoNaZombiji.
        zombi.Damage();
        Assert.False(zombi.ziv);
        Assert.False(zombi.collider.enabled);
        Assert.Null(zombi.transform.parent);
        Assert.Equal(10 * 0.8f + 18, zombi.transform.position.z, 3);
        Host.Wait(0.1f);
        Assert.Contains("deadlevo", zombi.transform.GetChild(0).animation.Playing);
        Assert.Equal(9, Obj("TatkoNaZombiji").transform.childCount);

        // Health that is not a multiple of 4 dies when it drops below zero.
        zombi = SkriptaZaZombije.zombiji[7].GetComponent<brainiacprati>();
        zombi.health = 10;
        // Health 10 goes to 6, then 2, then −2 on the third hit.
        for (int i = 0; i < 3; i++) zombi.Damage();
        Assert.False(zombi.ziv);
    }
}
