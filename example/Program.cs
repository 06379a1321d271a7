// Does Unity's part for the scripts: creates the objects, sets the fields that the inspector
// would, calls Start once, Update each frame, and delivers OnTriggerEnter at the given times.
// Usage: <flag index> <rival name> <WORD@SECONDS>...
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs each listed rival type on its own object for 60 simulated seconds at 50 frames per second,
/// then drives an Rpt component for the same 3000 frames and prints the stub counters. Main must
/// fill PlayerPrefs and vuruslar before any Yaris call, because each Start reads the prefs and each
/// frame loop reads the hits. Yaris sets fields through dynamic, so a T lacking bayraklar, bayrak,
/// isim, donusHizi or yasam fails only at run time.
/// </summary>
static class Program
{
    const int KareHizi = 50, Saniye = 60;
    static (string kelime, float zaman)[] vuruslar;

    static void Main(string[] args)
    {
        PlayerPrefs.SetInt("bayrak", int.Parse(args[0]));
        PlayerPrefs.SetString("RakipIsim", args[1]);
        // Each WORD@SECONDS splits on '@', and a part without '@' throws on parca[1]; the
        // invariant culture makes "1.5" parse the same under any locale.
        vuruslar = args[2..].Select(vurus => vurus.Split('@')).Select(parca => (parca[0], float.Parse(parca[1], CultureInfo.InvariantCulture))).ToArray();
        // A fixed step of 0.02 s means 3000 frames span exactly 60 seconds.
        Time.deltaTime = 1f / KareHizi;

        Yaris<RakipAI>("rakipSol", "rakipSag", "rakipIdle");
        Yaris<car5AI>("rakip5sol", "rakip5sag", "rakip5idle");
        Yaris<car6AI>("car6sol", "car6sag", "car6idle");
        Yaris<car7AI>("rakip7sol", "rakip7sag", "rakip7idle");
        Yaris<car8AI>("rakip8sol", "rakip8sag", "rakip8idle");
        Yaris<car9AI>("car9sol", "car9sag", "car9idle");
        Yaris<mgtoAI>("rakip3sol", "rakip3sag", "rakip3idle");
        Yaris<rallyAI>("rallysol", "rallysag", "rallyIdle");

        GameObject rpt = new GameObject();
        rpt.AddComponent<Rpt>();
        rpt.SendMessage("Start");
        for (int kare = 0; kare < KareHizi * Saniye; kare++) rpt.SendMessage("Update");
        Console.WriteLine("Rpt: RptEngine started " + RptEngine.Rpt1.started + ", frames " + RptEngine.Rpt1.frames);
    }

    static void Yaris<T>(params string[] klipler) where T : MonoBehaviour, new()
    {
        GameObject araba = new GameObject();
        Animation animasyon = araba.AddComponent<Animation>();
        dynamic rakip = araba.AddComponent<T>();
        rakip.bayraklar = new[] { new Sprite { name = "flag0" }, new Sprite { name = "flag1" }, new Sprite { name = "flag2" } };
        rakip.bayrak = araba.AddComponent<Image>();
        rakip.isim = araba.AddComponent<Text>();
        // With deltaTime 0.02 this gives a Lerp t of 0.1, closing 10 percent of the gap each
        // frame.
        rakip.donusHizi = 5;

        araba.SendMessage("Start");
        // Start must run first so the sprite and name are set; a flag index outside the three
        // sprites throws there.
        Console.WriteLine(typeof(T).Name + ": flag " + rakip.bayrak.sprite.name + ", name " + rakip.isim.text + ", yasam " + rakip.yasam);
        // Reports the first listed clip the Animation last played, or "-" before any play.
        Func<string> klip = () => Array.Find(klipler, animasyon.IsPlaying) ?? "-";
        for (int kare = 0; kare < KareHizi * Saniye; kare++)
        {
            foreach (var (kelime, zaman) in vuruslar)
            {
                // A hit at 1.23 s gives 61.5, which Math.Round takes to frame 62; hits at 60 s or
                // later never match.
                if ((int)Math.Round(zaman * KareHizi) != kare) continue;
                // The position is read before the trigger, so it shows the car entering that
                // frame.
                Console.WriteLine("  " + zaman + " s " + kelime + ": x " + araba.transform.position.x.ToString("F2") + ", clip " + klip());
                araba.SendMessage("OnTriggerEnter", Carpan(kelime));
            }
            araba.SendMessage("Update");
        }
        Vector3 son = araba.transform.position;
        Console.WriteLine("  end: x " + son.x.ToString("F2") + ", z " + son.z.ToString("F2") + ", clip " + klip());
    }

    // A WORD that names an Item.TypeItem gives an object tagged "Item" with an Item of that type;
    // any other WORD is the tag of an object with no Item.
    static Collider Carpan(string kelime)
    {
        GameObject nesne = new GameObject { tag = kelime };
        if (Enum.IsDefined(typeof(Item.TypeItem), kelime))
        {
            // The "Item" tag replaces the word so the cars' tag check matches.
            nesne.tag = "Item";
            nesne.AddComponent<Item>().typeItem = Enum.Parse<Item.TypeItem>(kelime);
        }
        return nesne.AddComponent<Collider>();
    }
}
