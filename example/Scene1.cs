/*
 * Builds the level scene (1): the backdrop, the geek with his held and thrown tools, the zombie
 * prefabs, the board with its three answer buttons, and the pause, quit, lost and won panels, with
 * the dialog inside the won panel. Objects are made first and then handed to the scripts through
 * With, whose setter runs at once, so every list read inside a setter holds what was built before
 * it. Generate, Anim and SkriptaZaZvukeGlavna get most of the references, and several objects,
 * sounds and the Komunikacija transform are shared between scripts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 1, a level: the board above, the geek on the left, the zombie row walking in
    /// from the right, and the panels (inactive) in front.</summary>
    static void Level()
    {
        // Holds most of the level's sounds and, at the end of the scene, SkriptaZaZvukeGlavna
        // itself.
        var zvuci = Obj("Zvuci");
        var klikovi = new List<Transform>();

        // At z 5 the backdrop is farthest back; the quads at z 4 come next.
        var pozadina = Obj("Pozadina", null, 0, 0, 5);
        Picture(pozadina);
        // Gee is a bare marker at x -7.5; the geek stands at -1.7.
        var gee = Obj("Gee", null, -7.5f, -1);
        var geek = Obj("Geek", null, -1.7f, -1);
        Picture(geek);
        Clips(geek, ("T1", 0.4f), ("L1", 0.3f), ("L2", 0.3f), ("L3", 0.3f));
        GameObject Held(string name) { var g = Obj(name, geek, 0.3f, 0.2f, 0, false); Picture(g); return g; }
        // Bum and its 0.3 s hit sound start inactive under a plain udarac object; the same
        // AudioSource also goes to SkriptaZaZvukeGlavna as zvukzaudarac.
        var bum = Obj("Bum", Obj("udarac"), 0, 0, 0, false);
        var udaracZvuk = Sound("zvukzaudarac", bum, 0.3f);
        With<Bum>(bum, b => b.udarac = udaracZvuk);

        // The thrown tools: three sets of four, each flying over the zombie row when its clip plays.
        var leteci = new[] { Obj("leteci"), Obj("leteciR"), Obj("leteciRR") };
        // Each tool starts inactive with its 0.5 by 0.5 box switched off, so Kolizija has nothing
        // to hit until that box is turned on; its single 1 s clip runs from x -1 to 29 at y -1.
        GameObject Tool(string name, int set, string clip)
        {
            var t = Obj(name, leteci[set], 0, 0, 0, false);
            Picture(t);
            t.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 1);
            t.collider.enabled = false;
            t.AddComponent<Kolizija>();
            t.AddComponent<Animation>().AddClip(new AnimationClip { length = 1, from = new Vector3(-1, -1, 0), to = new Vector3(29, -1, 0) }, clip);
            return t;
        }
        // Tools come out set by set, four per set in the order sestar, lenjir, trougao, olovka, so
        // the index is set * 4 + tool: alati[5] is lenjirR.
        string[] sufiksi = { "", "R", "RR" };
        var alati = Enumerable.Range(0, 3).SelectMany(s => new[] {
            Tool("sestar" + sufiksi[s], s, "letsestar"), Tool("lenjir" + sufiksi[s], s, "letlenjir"),
            Tool("trougao" + sufiksi[s], s, "letresto"), Tool("olovka" + sufiksi[s], s, "leti") }).ToArray();

        // Zombie prefabs: health 4 in the first group (Zombie1-3), 8 in the second (ZombieC, ZombieD),
        // 12 in the third (ZombieA, ZombieB); each attacks once it is 6.5 from Gee, at the geek.
        var partikli = Engine.Prefab(Obj("partikli"));
        // The box sits on the zombie's root, where Kolizija looks for brainiacprati; the clips go
        // on the child telo.
        GameObject Zombie(string name, int health)
        {
            var z = Obj(name, null, 0, -1.2f);
            z.AddComponent<Collider>().size = new Vector3(1, 2.5f, 1);
            With<brainiacprati>(z, b => { b.health = health; b.partikli = partikli; b.range = 6.5f; });
            Clips(Obj("telo", z), ("walk", 1), ("attack", 1), ("deadlevo", 1));
            // The built zombie goes through Engine.Prefab like partikli, and that result is what
            // SkriptaZaZombije receives.
            return Engine.Prefab(z);
        }
        With<SkriptaZaZombije>(Obj("Zombiji"), s =>
        {
            s.Zombie1 = Zombie("Zombie1", 4); s.Zombie2 = Zombie("Zombie2", 4); s.Zombie3 = Zombie("Zombie3", 4);
            s.ZombieC = Zombie("ZombieC", 8); s.ZombieD = Zombie("ZombieD", 8);
            s.ZombieA = Zombie("ZombieA", 12); s.ZombieB = Zombie("ZombieB", 12);
            s.TatkoNaZombiji = Obj("TatkoNaZombiji");
            s.pozicija = 4;
            s.razlikapozicija = 1.2f;
        });

        // The board drops in with "nadole" and goes up with "nagore".
        var tabla = Obj("HolderZaTablu", null, 2, 2.5f);
        Clips(tabla, ("nadole", 0.5f), ("nagore", 0.5f));
        var rez = new[] { Button("rez1dugme", tabla, -3, -1), Button("rez2dugme", tabla, 0, -1), Button("rez3dugme", tabla, 3, -1) };
        var dugmepauza = Button("dugmepauza", null, 7.5f, 4.5f, 1, 1);
        var dugmeback = Button("dugmeback", null, -8.2f, 4.5f, 1, 1);
        // These five are the first of the scene's twenty klikovi; the rest come from Dugme below.
        klikovi.AddRange(rez.Concat(new[] { dugmepauza, dugmeback }).Select(d => d.transform));

        // Panels sit in front with a backing box that takes the taps meant for the game behind.
        GameObject Panel(string name, GameObject parent = null, float z = -2) => Button(name, parent, 0, 0, 18, 10, z, false);
        // Panel buttons, 2 by 1, sit 0.5 nearer than their panel's box and join klikovi.
        Transform Dugme(string name, GameObject panel, float x, float y)
        {
            var d = Button(name, panel, x, y, 2, 1, -0.5f).transform;
            klikovi.Add(d);
            return d;
        }
        // Generate is added to this object further down; SkriptaPauza's Restart sends
        // IzPauzeDaGenerise to it.
        var generate = Obj("Generate");
        var pauza = Panel("HolderPauza");
        var quit = Panel("HolderQuit");
        var won = Panel("YouWon");
        var lost = Panel("YouLost");
        // A single Komunikacija, whose transform both YouWon and Generate receive.
        var komunikacija = Obj("Komunikacija");
        komunikacija.AddComponent<Komunikacija>();

        With<SkriptaPauza>(pauza, p =>
        {
            p.HolderQuit = quit; p.Generator = generate;
            p.DugmeNastavi = Dugme("DugmeNastavi", pauza, -4, -1); p.DugmeRestart = Dugme("DugmeRestart", pauza, 0, -1); p.DugmeIzlaz = Dugme("DugmeIzlaz", pauza, 4, -1);
        });
        With<SkriptaQuit>(quit, q =>
        {
            q.HolderPauza = pauza; q.DugmeYes = Dugme("DugmeYes", quit, -2, 0); q.DugmeNo = Dugme("DugmeNo", quit, 2, 0);
            q.AreYouSure = Text("AreYouSure", quit, 0, 2, "Are you sure?");
        });
        // DugmeRestart and DugmeMenu share names with buttons on other panels; a host command by
        // name reaches whichever one Host.Find returns.
        With<YouLost>(lost, l => { l.DugmeMenu = Dugme("DugmeMenu", lost, -2, -2); l.DugmeRestart = Dugme("DugmeRestart", lost, 2, -2); });
        With<ZaLost>(Obj("ZaLost"), z => z.HolderLost = lost);
        // The three star sounds are shared by YouWon and SkriptaZaZvukeGlavna.
        AudioSource[] zvezdaZvuk = { Sound("zvukzaZvezdicu1", zvuci), Sound("zvukzaZvezdicu2", zvuci), Sound("zvukzaZvezdicu3", zvuci) };
        // Star i sits at x 3i - 6 (-3, 0, 3), inactive, with its own 0.5 s clip and an inactive
        // sjaj child.
        GameObject Zvezdica(int i)
        {
            var z = Obj("Zvezdica" + i, won, i * 3 - 6, 1.5f, -0.5f, false);
            Clips(z, ("zvezdica" + i, 0.5f));
            Obj("sjaj", z, 0, 0, 0, false);
            return z;
        }
        // The dialog lies 1 nearer than the won panel (world z -3 against -2), so its box is in
        // front of the won buttons at -2.5, and its own buttons are at -3.5.
        var dijalog = Panel("DijalogPleaseWatch", won, -1);
        With<SkriptaPleaseWatch>(dijalog, d =>
        {
            d.HolderWon = won; d.DugmeGledaj = Dugme("DugmeGledaj", dijalog, -2, 0); d.DugmeZatvori = Dugme("DugmeZatvori", dijalog, 2, 0);
        });
        With<YouWon>(won, w =>
        {
            w.DugmeNextLevel = Dugme("DugmeNextLevel", won, 4, -2); w.DugmeRestart = Dugme("DugmeRestart", won, 0, -2);
            w.DugmeMenu = Dugme("DugmeMenu", won, -4, -2); w.DugmeFacebook = Dugme("DugmeFacebook", won, 0, -4).gameObject;
            // Made through Dugme, so it is among klikovi, but hidden at once.
            w.DugmeFacebook.SetActive(false);
            w.PrvaZvezdica = Zvezdica(1); w.DrugaZvezdica = Zvezdica(2); w.TrecaZvezdica = Zvezdica(3);
            w.ZvukZaZvezdicu1 = zvezdaZvuk[0]; w.ZvukZaZvezdicu2 = zvezdaZvuk[1]; w.ZvukZaZvezdicu3 = zvezdaZvuk[2];
            w.Komunikacija_skripta = komunikacija.transform;
            w.DijalogPleaseWatch = dijalog;
        });

        // The miss sound goes both to Anim and to SkriptaZaZvukeGlavna.
        var promasaj = Sound("zvukzapromasaj", zvuci);
        var klik = Obj("Klik");
        With<Anim>(klik, a =>
        {
            a.Geek = geek; a.Gsestar = Held("Gsestar"); a.Glenjir = Held("Glenjir"); a.Gtrougao = Held("Gtrougao"); a.GOlovka = Held("GOlovka");
            a.Luk1 = Obj("Luk1", geek, 0, 0, 0, false); a.Luk2 = Obj("Luk2", geek, 0, 0, 0, false);
            a.sestar = alati[0]; a.lenjir = alati[1]; a.trougao = alati[2]; a.olovka = alati[3];
            a.sestarR = alati[4]; a.lenjirR = alati[5]; a.trougaoR = alati[6]; a.olovkaR = alati[7];
            a.sestarRR = alati[8]; a.lenjirRR = alati[9]; a.trougaoRR = alati[10]; a.olovkaRR = alati[11];
            a.netacnotextura = new Texture { name = "crvenaivica" }; a.netacnotextura2 = new Texture { name = "crvenaivica2" };
            a.netacnozvuk = promasaj;
            a.HolderZaPauzu = pauza; a.HolderWon = won; a.HolderLost = lost; a.HolderQuit = quit;
        });
        With<Rezolucije>(Obj("Rezolucije"), r =>
        {
            r.Geek = geek; r.Gee = gee; r.leteci = leteci[0]; r.leteciR = leteci[1]; r.leteciRR = leteci[2]; r.Pauza = dugmepauza;
        });
        With<Generate>(generate, g =>
        {
            g.jednacina = Text("jednacina", tabla, 0, 1);
            // With no name, Text puts the TextMesh on the answer button itself, so the label and
            // the box are one object.
            g.rez1tekst = Text(null, rez[0]); g.rez2tekst = Text(null, rez[1]); g.rez3tekst = Text(null, rez[2]);
            g.tacnonetacno = Text("tacnonetacno", tabla, 0, 2);
            g.HolderZaTablu = tabla;
            g.rez1dugme = rez[0]; g.rez2dugme = rez[1]; g.rez3dugme = rez[2];
            g.dugmepauza = dugmepauza; g.HolderPauza = pauza; g.dugmeback = dugmeback.transform;
            g.YouWon = won; g.YouLost = lost; g.HolderQuit = quit;
            g.highscore = Text("highscore", null, -6, 4.5f); g.poeni = Text("poeni", null, -4, 4.5f);
            g.Pozadina = pozadina;
            g.poztekstura1 = new Texture { name = "pozadina1" }; g.poztekstura2 = new Texture { name = "pozadina2" };
            g.poztekstura3 = new Texture { name = "pozadina3" }; g.poztekstura4 = new Texture { name = "pozadina4" };
            g.Klik = klik;
            g.Komunikacija_skripta = komunikacija.transform;
        });

        // The atlas quads.
        With<SkriptaZaBoje>(Quad("Oblak", 0, 4), s => { s.pocetnaX = 0; s.pocetnaY = 1024; s.velicinaX = 512; s.velicinaY = 256; });
        With<SkriptaZaBoje1>(Quad("Trava", 0, -4.5f), s => { s.pocetnaX = 0; s.pocetnaY = 900; s.velicinaX = 900; s.velicinaY = 450; });

        // These two are the last of klikovi's twenty entries, made before the setter below copies
        // the list.
        var muzika = Dugme("DugmeMuzika", pauza, -3, -3);
        var zvuk = Dugme("DugmeZvuk", pauza, 3, -3);
        With<SkriptaZaZvukeGlavna>(zvuci, s =>
        {
            s.pozadinska1 = Sound("pozadinska1", zvuci, 120); s.pozadinska2 = Sound("pozadinska2", zvuci, 120);
            s.zvukzaklik = Sound("zvukzaklik", zvuci);
            s.zvukzaOlovku1 = Sound("zvukzaOlovku1", zvuci); s.zvukzaOlovku2 = Sound("zvukzaOlovku2", zvuci); s.zvukzaOlovku3 = Sound("zvukzaOlovku3", zvuci);
            s.zvukzaSestarILenjire1 = Sound("zvukzaSestarILenjire1", zvuci); s.zvukzaSestarILenjire2 = Sound("zvukzaSestarILenjire2", zvuci);
            s.zvukzaSestarILenjire3 = Sound("zvukzaSestarILenjire3", zvuci); s.zvukzaSestarILenjire4 = Sound("zvukzaSestarILenjire4", zvuci);
            s.zvukzaSestarILenjire5 = Sound("zvukzaSestarILenjire5", zvuci); s.zvukzaSestarILenjire6 = Sound("zvukzaSestarILenjire6", zvuci);
            s.zvukzaSestarILenjire7 = Sound("zvukzaSestarILenjire7", zvuci); s.zvukzaSestarILenjire8 = Sound("zvukzaSestarILenjire8", zvuci);
            s.zvukzaSestarILenjire9 = Sound("zvukzaSestarILenjire9", zvuci);
            s.zvukzaudarac = udaracZvuk; s.zvukzapromasaj = promasaj;
            s.zvukzaZvezdicu1 = zvezdaZvuk[0]; s.zvukzaZvezdicu2 = zvezdaZvuk[1]; s.zvukzaZvezdicu3 = zvezdaZvuk[2];
            s.Dugmici = klikovi.ToArray();
            s.DugmeMuzika = muzika; s.DugmeZvuk = zvuk;
            // These markers are made inline, inactive and 0.1 in front of their buttons.
            s.IksicMusic = Obj("IksicMusic", muzika.gameObject, 0, 0, -0.1f, false);
            s.IksicSoundEffects = Obj("IksicSoundEffects", zvuk.gameObject, 0, 0, -0.1f, false);
            // Sits 0.8 above the music button, against 0.6 in the menu scene.
            s.TekstMuzika = Text("TekstMuzika", muzika.gameObject, 0, 0.8f);
        });
    }

    /// <summary>
    /// At z 4 the quad is nearer than the backdrop at 5 and behind the rest; it gets a MeshFilter
    /// and an untextured Renderer.
    /// </summary>
    static GameObject Quad(string name, float x, float y)
    {
        var q = Obj(name, null, x, y, 4);
        q.AddComponent<MeshFilter>();
        Picture(q);
        return q;
    }
}
