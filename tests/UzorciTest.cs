/*
 * Starts scene 2 with Host.Start and checks its samples: one spawned zombie, swipes that move the
 * level holder 20 units a step and name their direction, a tap's debug text, and Arabic text
 * shaped alike in a TextMesh and a GUIText.
 */
using ArabicSupport;
using UnityEngine;
using Xunit;

/// <summary>Scene 2, the samples.</summary>
public class UzorciTest : Igra
{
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
        // Swipe(false) is a left swipe that moves the holder by −20, and Swipe(true) moves it back
        // by 20.
        Host.Swipe(false);
        Assert.Equal("S W I P E : Left", Tekst("tekst"));
        Assert.Equal(-20, Obj("HolderZaNivoi").transform.position.x);
        Host.Swipe(false);
        Assert.Equal(-40, Obj("HolderZaNivoi").transform.position.x);
        Host.Swipe(true);
        Assert.Equal("S W I P E : Right", Tekst("tekst"));
        Assert.Equal(-20, Obj("HolderZaNivoi").transform.position.x);
        Host.Swipe(true);
        Assert.Equal(0, Obj("HolderZaNivoi").transform.position.x);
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
        // The sample text ends with the same sentence shaped with both ArabicFixer flags off.
        Assert.EndsWith("Will appear correctly as:\n" + ArabicFixer.Fix(Scenes.ArapskaRecenica, false, false), Obj("PrimerArapski").guiText.text);
    }
}
