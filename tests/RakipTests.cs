// Drives the scripts as the example does: Unity's part through the stand-in, 50 frames a second.
using System;
using System.Collections.Generic;
using System.Linq;
using RptEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RakipTests
{
    // Each script with its clips: the turn clip while it moves left, while it moves right, and idle.
    // rallyAI plays rallysag while it moves left, and rallysol while it moves right.
    public static TheoryData<Type, string, string, string> Rakipler = new TheoryData<Type, string, string, string>
    {
        { typeof(RakipAI), "rakipSol", "rakipSag", "rakipIdle" },
        { typeof(car5AI), "rakip5sol", "rakip5sag", "rakip5idle" },
        { typeof(car6AI), "car6sol", "car6sag", "car6idle" },
        { typeof(car7AI), "rakip7sol", "rakip7sag", "rakip7idle" },
        { typeof(car8AI), "rakip8sol", "rakip8sag", "rakip8idle" },
        { typeof(car9AI), "car9sol", "car9sag", "car9idle" },
        { typeof(mgtoAI), "rakip3sol", "rakip3sag", "rakip3idle" },
        { typeof(rallyAI), "rallysag", "rallysol", "rallyIdle" },
    };
    /// <summary>
    /// Keeps only the type column of Rakipler, for the theories that need no clip names.
    /// </summary>
    public static IEnumerable<object[]> Tipler => Rakipler.Select(satir => new[] { satir[0] });

    static (GameObject, dynamic) Yeni(Type tip)
    {
        Time.deltaTime = 0.02f;
        GameObject araba = new GameObject();
        araba.AddComponent<Animation>();
        // AddComponent is generic and the type is known only at run time, so it is bound with
        // MakeGenericMethod; dynamic then reaches the script's fields by name.
        dynamic rakip = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(tip).Invoke(araba, null);
        // Three sprites, so the stored flag index 2 used in the first theory exists.
        rakip.bayraklar = new[] { new Sprite(), new Sprite(), new Sprite() };
        rakip.bayrak = araba.AddComponent<Image>();
        rakip.isim = araba.AddComponent<Text>();
        rakip.donusHizi = 5;
        // Start is sent only after the fields are filled, since the first theory checks that Start
        // shows bayraklar[2] in the Image.
        araba.SendMessage("Start");
        return (araba, rakip);
    }

    static void Carp(GameObject araba, string etiket, Item.TypeItem tur = Item.TypeItem.Moving_Obstacle)
    {
        GameObject nesne = new GameObject { tag = etiket };
        // Only an "Item" tag gets an Item component, so an "Untagged" object reaches
        // OnTriggerEnter without one.
        if (etiket == "Item") nesne.AddComponent<Item>().typeItem = tur;
        araba.SendMessage("OnTriggerEnter", nesne.AddComponent<Collider>());
    }

    static float Kare(GameObject araba, int kareler)
    {
        for (int i = 0; i < kareler; i++) araba.SendMessage("Update");
        return araba.transform.position.x;
    }

    [Theory, MemberData(nameof(Tipler))]
    public void Start_shows_the_stored_flag_and_name_and_sets_a_lifetime(Type tip)
    {
        PlayerPrefs.SetInt("bayrak", 2);
        PlayerPrefs.SetString("RakipIsim", "Zeynep");
        var (araba, rakip) = Yeni(tip);
        Assert.Same(rakip.bayraklar[2], araba.GetComponent<Image>().sprite);
        Assert.Equal("Zeynep", araba.GetComponent<Text>().text);
        float yasam = rakip.yasam;
        // The lifetime must be a whole number from 20 to 59.
        Assert.InRange(yasam, 20f, 59f);
        Assert.Equal(MathF.Floor(yasam), yasam);
    }

    [Theory, MemberData(nameof(Rakipler))]
    public void A_moving_obstacle_sends_it_to_a_side_lane_and_the_next_brings_it_back(Type tip, string sola, string saga, string bos)
    {
        // The side is random: new rivals until both sides are seen.
        HashSet<int> yanlar = new HashSet<int>();
        // Each pass builds a fresh rival, because the side it dodges to is random.
        while (yanlar.Count < 2)
        {
            var (araba, rakip) = Yeni(tip);
            Animation animasyon = araba.GetComponent<Animation>();
            Carp(araba, "Item");
            float x = Kare(araba, 1);
            // After one frame, the sign of x shows the direction, and that direction's turn clip
            // must be playing.
            Assert.True(animasyon.IsPlaying(x < 0 ? sola : saga));
            float yan = Kare(araba, 59);
            // After 60 frames, the car settles between 1.7 and 1.8 from the middle, on the side it
            // started toward.
            Assert.True(Math.Abs(yan) >= 1.7f && Math.Abs(yan) <= 1.8f && Math.Sign(yan) == Math.Sign(x), "x " + yan);
            Assert.True(animasyon.IsPlaying(bos));

            Carp(araba, "Item");
            Kare(araba, 1);
            Assert.True(animasyon.IsPlaying(x < 0 ? saga : sola));
            Assert.InRange(Kare(araba, 59), -0.1f, 0.1f);
            Assert.True(animasyon.IsPlaying(bos));
            // Over 120 frames of 0.02 s, z falls by speed times 2.4; a speed of 10 gives -24.
            Assert.Equal(-(float)rakip.speed * 120 * 0.02f, araba.transform.position.z, 3);
            yanlar.Add(Math.Sign(x));
        }
    }

    [Theory, MemberData(nameof(Tipler))]
    public void Other_triggers_change_no_lane(Type tip)
    {
        var (araba, _) = Yeni(tip);
        Carp(araba, "Untagged");
        Carp(araba, "Item", Item.TypeItem.Obstacle);
        // Neither an untagged trigger nor a plain Obstacle may move x.
        Assert.Equal(0f, Kare(araba, 60));
    }

    [Theory, MemberData(nameof(Tipler))]
    public void Once_its_lifetime_is_spent_it_eases_to_the_middle_and_dodges_no_more(Type tip)
    {
        var (araba, rakip) = Yeni(tip);
        Carp(araba, "Item");
        Assert.True(Math.Abs(Kare(araba, 60)) >= 1.5f);
        while (rakip.yasam >= 0) Kare(araba, 1);
        Assert.InRange(Kare(araba, 100), -0.01f, 0.01f);
        Carp(araba, "Item");
        Assert.InRange(Kare(araba, 60), -0.01f, 0.01f);
    }

    [Fact]
    public void Rpt_starts_RptEngine_and_drives_it_each_frame()
    {
        GameObject nesne = new GameObject();
        nesne.AddComponent<Rpt>();
        nesne.SendMessage("Start");
        Assert.True(Rpt1.started);
        // The count is taken here because Rpt1 is static and other runs may already have counted
        // frames.
        int kareler = Rpt1.frames;
        nesne.SendMessage("Update");
        nesne.SendMessage("Update");
        Assert.Equal(kareler + 2, Rpt1.frames);
    }
}
