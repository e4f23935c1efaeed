/*
 * Builds scene 2 with one object per sample script and only the fields each sets: a prefab zombie
 * for TestSkripta, thirty level buttons for SwipeDetector, and the shared sentence for the three
 * text components.
 */
using UnityEngine;

public static partial class Scenes
{
    public const string ArapskaRecenica = "مرحبا بكم في لعبة الرياضيات 123";

    /// <summary>Scene 2, the samples that no game scene uses: TestSkripta, SwipeDetector with the
    /// level pager, and the three Arabic text components.</summary>
    static void Samples()
    {
        var zombi = Obj("Zombie1", null, 0, -1.2f);
        Obj("telo", zombi);
        With<TestSkripta>(Obj("TestSkripta"), t => { t.Zombie1 = Engine.Prefab(zombi); t.TatkoNaZombiji = Obj("TatkoNaZombiji"); });
        var holder = Obj("HolderZaNivoi");
        With<SwipeDetector>(Obj("SwipeDetector"), s =>
        {
            s.HolderZaNivoi = holder;
            s.Nivoi = LevelButtons(holder);
            s.tekst = Text("tekst", null, 0, 4);
        });
        With<Fix3dTextCS>(Text("Tekst3D", null, 0, -4).gameObject, f => f.text = ArapskaRecenica);
        // The GUIText is added after With has already set the field.
        With<FixGUITextCS>(Obj("GUITekst"), f => f.text = ArapskaRecenica).gameObject.AddComponent<GUIText>();
        With<SetArabicTextExample>(Obj("PrimerArapski"), f => f.text = ArapskaRecenica).gameObject.AddComponent<GUIText>();
    }
}
