/*
 * Builds the menu scene (0): PrviEkran's screen and buttons, the XMLParser and XMLParser1 text
 * arrays, the level picker under the inactive NivoiRoot, and the Zvuci object. With runs each
 * setter as soon as the component is added, so objects built inside one setter exist for the
 * statements after it. klikovi gathers every Dugme button and every level button before
 * SkriptaZaZvuke copies it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 0, the menu: the first screen (built first, so that its first-run values are
    /// written before the texts read "jezik"), the menu sound, the two text scripts and the level
    /// picker (inactive).</summary>
    static void Menu()
    {
        var prvi = Obj("PrviEkran");
        var nivoiRoot = Obj("NivoiRoot", null, 0, 0, 0, false);
        var klikovi = new List<Transform>();
        // Each is 2.5 by 1 at z -1, in front of its parent, and joins klikovi.
        Transform Dugme(string name, GameObject parent, float x, float y)
        {
            var d = Button(name, parent, x, y, 2.5f, 1, -1).transform;
            klikovi.Add(d);
            return d;
        }
        // An inactive child 0.1 nearer than its button; PrviEkran.Start shows its own four markers
        // where the saved setting is 0.
        GameObject Iksic(string name, Transform dugme) => Obj(name, dugme.gameObject, 0, 0, -0.1f, false);

        var muzika = Dugme("DugmeMuzika", prvi, -3, -4);
        var zvuk = Dugme("DugmeZvuk", prvi, 3, -4);
        var tekstMuzika = Text("TekstMuzika", muzika.gameObject, 0, 0.6f);
        With<PrviEkran>(prvi, p =>
        {
            p.DugmeLako = Dugme("DugmeLako", prvi, -4, 1); p.DugmeSrednje = Dugme("DugmeSrednje", prvi, 0, 1); p.DugmeTesko = Dugme("DugmeTesko", prvi, 4, 1);
            p.DugmeOduzimanje = Dugme("DugmeOduzimanje", prvi, -6, -2); p.DugmeMnozenje = Dugme("DugmeMnozenje", prvi, -2, -2);
            p.DugmeDeljenje = Dugme("DugmeDeljenje", prvi, 2, -2); p.DugmeVibracija = Dugme("DugmeVibracija", prvi, 6, -2);
            p.IksicOduzimanje = Iksic("IksicOduzimanje", p.DugmeOduzimanje); p.IksicMnozenje = Iksic("IksicMnozenje", p.DugmeMnozenje);
            p.IksicDeljenje = Iksic("IksicDeljenje", p.DugmeDeljenje); p.IksicVibracija = Iksic("IksicVibracija", p.DugmeVibracija);
            p.NivoiRoot = nivoiRoot;
        });

        // The menu's labels: text 14 is the music button's, 16 the level picker's title.
        With<XMLParser>(Obj("Lokalizacija"), x => x.Tekstovi = Enumerable.Range(0, 17)
            .Select(i => i == 14 ? tekstMuzika : Text("Tekst" + i, i == 16 ? nivoiRoot : prvi, 0, 4.5f - i * 0.3f)).ToArray());
        // Thirteen texts at x 7, 0.3 apart, from y 4.5 down to 0.9.
        With<XMLParser1>(Obj("Lokalizacija1"), x => x.Tekstovi = Enumerable.Range(0, 13)
            .Select(i => Text("Podesavanja" + i, prvi, 7, 4.5f - i * 0.3f)).ToArray());

        // At 60 wide and centred 20 to the right, the box spans x -10 to 50 across all three pages
        // of level buttons. A drag on it presses at y -1.32, between the rows at 0.18 and -2.82.
        var holder = Button("HolderNivoi", nivoiRoot, 0, -1.32f, 60, 6);
        holder.collider.center = new Vector3(20, 0, 0);
        var nivoi = LevelButtons(holder);
        With<SwipeSkripta>(nivoiRoot, s =>
        {
            s.HolderNivoi = holder;
            s.nivoi = nivoi;
            // One lock per level on its button's spot, 2 by 2 and at z -1, in front of the level
            // button at -0.5.
            s.Katanci = nivoi.Select(n => Button("Katanac", holder, n.transform.localPosition.x, n.transform.localPosition.y, 2, 2, -1)).ToArray();
            s.Zvezdice = nivoi.Select((n, i) =>
            {
                var z = Obj("Zvezdice" + (i + 1), holder, n.transform.localPosition.x, n.transform.localPosition.y - 0.8f, -0.6f);
                // Three stars at x -0.5, 0 and 0.5 within the group.
                for (int j = 1; j <= 3; j++) Obj("Zvezda" + j, z, j * 0.5f - 1, 0, 0);
                return z;
            }).ToArray();
            s.PrviEkran = prvi;
            s.NivoiRoot = nivoiRoot;
            s.DugmeBack = Dugme("DugmeBack", nivoiRoot, -7, 4);
            s.DugmeLevo = Dugme("DugmeLevo", nivoiRoot, -7.5f, -4);
            s.DugmeDesno = Dugme("DugmeDesno", nivoiRoot, 7.5f, -4);
            s.PunaTacka = Obj("PunaTacka", nivoiRoot);
        });
        klikovi.AddRange(nivoi.Select(n => n.transform));

        var zvuci = Obj("Zvuci");
        With<SkriptaZaZvuke>(zvuci, s =>
        {
            s.pozadinska1 = Sound("pozadinska1", zvuci, 120); s.pozadinska2 = Sound("pozadinska2", zvuci, 120);
            s.zvukzaklik = Sound("zvukzaklik", zvuci);
            s.Dugmici = klikovi.ToArray();
            s.DugmeMuzika = muzika; s.DugmeZvuk = zvuk;
            s.IksicMusic = Iksic("IksicMusic", muzika); s.IksicSoundEffects = Iksic("IksicSoundEffects", zvuk);
            s.TekstMuzika = tekstMuzika;
        });
    }
}
