using System.Linq;
using ArabicSupport;
using UnityEngine;
using Xunit;

/// <summary>Scene 2, the samples: jobs 13 to 15, and the Arabic shaping they rest on.</summary>
public class UzorciTest : Igra
{
    static string Kodovi(string s) => string.Join(" ", s.Select(c => ((int)c).ToString("X4")));

    [Fact]
    public void TestSkriptaPraviJednogZombija()
    {
        Host.Start(2, 1);
        Host.Wait(0.1f);
        Assert.Equal(1, Obj("TatkoNaZombiji").transform.childCount);
        Assert.Equal("Zombie1(Clone)", Obj("TatkoNaZombiji").transform.GetChild(0).name);
    }

    [Fact]
    public void PrevlacenjePomeraNivoeADodirPokazujeNivo()
    {
        Host.Start(2, 1);
        Host.Swipe(false);
        Assert.Equal("S W I P E : Left", Tekst("tekst"));
        Assert.InRange(Obj("HolderZaNivoi").transform.position.x, -2.1f, -1.9f);
        Host.Swipe(true);
        Assert.Equal("S W I P E : Right", Tekst("tekst"));
        Host.Click("Nivo3");
        Assert.Equal(" MB DOWN 2 && !couldbeswipe", Tekst("tekst"));
    }

    [Fact]
    public void ArapskiTekstSeOblikuje()
    {
        Host.Start(2, 1);
        Host.Wait(0.1f);
        var oblikovano = ArabicFixer.Fix(Scenes.ArapskaRecenica, true, true);
        Assert.Equal(oblikovano, Tekst("Tekst3D"));
        Assert.Equal(oblikovano, Obj("GUITekst").guiText.text);
        Assert.Contains("\u0661\u0662\u0663", oblikovano);
        Assert.EndsWith("Will appear correctly as:\n" + ArabicFixer.Fix(Scenes.ArapskaRecenica, false, false), Obj("PrimerArapski").guiText.text);
    }

    [Fact]
    public void SlovaSeSpajajuPoSusedima()
    {
        // beh-yeh-teh join: initial, medial, final, then reversed.
        Assert.Equal("FE96 FEF4 FE91", Kodovi(ArabicFixer.Fix("بيت")));
        // waw, reh and dal never join the next letter: all isolated.
        Assert.Equal("FEA9 FEAD FEED", Kodovi(ArabicFixer.Fix("ورد")));
        // seen, lam-alef (final after seen), meem isolated after alef.
        Assert.Equal("FEE1 FEFC FEB3", Kodovi(ArabicFixer.Fix("سلام")));
        // tashkeel stays after its letter or is dropped; digits become Arabic-Indic; Latin keeps its order.
        Assert.Equal("FE8E FE91 064E", Kodovi(ArabicFixer.Fix("بَا", true, false)));
        Assert.Equal("FE8E FE91", Kodovi(ArabicFixer.Fix("بَا", false, false)));
        Assert.Equal("0661 0662 0020 FE8E FE91", Kodovi(ArabicFixer.Fix("با 12", false, true)));
        Assert.Equal("Level 12", ArabicFixer.Fix("Level 12", true, true));
    }
}
