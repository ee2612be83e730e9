/*
 * Plays the farm through Program's scenes and Engine frames, checking walking, planting, stats,
 * the clock, the bailiff, the day change and trading. Start resets the static clock values, the
 * random seed and the cursor, registers the scenes with an empty Play, loads the chosen scene and
 * runs one frame. Each test then moves Jeppe with At and presses keys. Live keeps Jeppe alive
 * through long waits by resetting all four stats each second, and PayTheBailiff builds on it.
 * Parallel runs are disabled because scenes, clock statics and random state are shared by every
 * test.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// spillet gennem example's scener og standin'ens billedløkke (50 billeder = 1 s)
public class FarmTests
{
    /// <summary>
    /// Stats is looked up anew on each access, so after a day change it returns the reloaded
    /// scene's component.
    /// </summary>
    static T Find<T>() => Object.FindObjectOfType<T>();
    static Stats Stats => Find<Stats>();
    static Transform Jeppe => Find<PlayerMovement>().transform;

    static void Start(int scene)
    {
        // clock.day and clock.difficulty are static and outlive scene loads, so each test resets
        // them; seed 1 makes the random values repeatable.
        Random.InitState(1);
        (clock.day, clock.difficulty, Cursor.visible) = (1, 0.3f, true);
        Program.Play(new StringReader(""), TextWriter.Null);
        // Play with empty input only registers the scenes and loads the menu; the wanted scene is
        // loaded after it.
        SceneManager.LoadScene(scene);
        Engine.Run(1);
    }

    // Jeppe stilles ved noget, og tasterne trykkes i ét billede
    static void At(Component thing, params string[] keys)
    {
        Jeppe.position = thing.transform.position;
        Engine.Run(1, keys);
    }

    // holder Jeppe i live: alle stats sættes til 50 hvert sekund
    static void Live(int seconds)
    {
        // Live(40) runs 2000 frames, with the stats back at 50 at the start of each 50.
        for (int i = 0; i < seconds; i++)
        {
            (Stats.HPStats, Stats.nilleStats, Stats.pengeStats, Stats.brændevinStats) = (50, 50, 50, 50);
            Engine.Run(50);
        }
    }

    static GameObject Plant()
    {
        // Takes the seed, then plants it at the plot Find returns, which the tests show is the one
        // at (1.5, -1.5); Single throws unless exactly one copied crop exists.
        At(Find<Seed>(), "space");
        At(Find<Plant>(), "space");
        return Object.FindObjectsOfType<Crops>().Single(c => c.gameObject.name.EndsWith("(Clone)")).gameObject;
    }

    // kl. 11 kommer ridefogeden; 2 s efter kræver han skat, og Jeppe betaler
    static float PayTheBailiff()
    {
        Live(2);
        var ride = Find<rideFogenController>();
        // The second space-separated word of the bailiff's text is read as the tax; float.Parse
        // throws if it is not a number.
        var skat = float.Parse(ride.rigefodText.text.Split(' ')[1]);
        // HP is reset so the caller can expect 50 minus the tax after paying.
        Stats.HPStats = 50;
        At(ride, "space");
        return skat;
    }

    [Fact]
    public void StartButtonFadesAndLoadsTheFarm()
    {
        Start(0);
        var menu = Find<changeScene>();
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
        // Return is pressed for one frame: fadeOut is set and the cursor hidden, and 105 frames
        // later, past the 2 s event, the farm is active.
        Engine.Run(1, "return");
        Assert.True(menu.animFade.GetBool("fadeOut"));
        Assert.False(Cursor.visible);
        Engine.Run(105);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Find<PlayerMovement>());
    }

    [Fact]
    public void MusicPlaysAtStart()
    {
        Start(0);
        Assert.True(Find<audioController>().audio.isPlaying);
    }

    [Fact]
    public void JeppeWalksRunsAndStaysInView()
    {
        Start(1);
        var move = Find<PlayerMovement>();
        // Holding d for 50 frames plus one more moves Jeppe from x 0 to 3, 3 units a second; with
        // leftshift the same time moves him from -4 to 1, 5 a second.
        Engine.Run(50, "d");
        Assert.Equal(1, move.anim.GetFloat("Horizontal"));
        Assert.Equal((0.1f, 2f), (move.particles.startLifetime, move.particles.emission.rateOverDistance));
        Engine.Run(1);
        Assert.Equal(3, Jeppe.position.x, 3);
        Jeppe.position = new Vector3(-4, 0, 0);
        Engine.Run(50, "d", "leftshift");
        Assert.Equal((0.15f, 5f), (move.particles.startLifetime, move.particles.emission.rateOverDistance));
        Engine.Run(1);
        Assert.Equal(1, Jeppe.position.x, 3);
        // Six seconds of a and s end with Jeppe held at (-8.39, -5).
        Engine.Run(300, "a", "s");
        Assert.Equal((-8.39f, -5f), (Mathf.Round(Jeppe.position.x * 100) / 100, Jeppe.position.y));
    }

    [Fact]
    public void SeedAndCanAreHeldOneAtATime()
    {
        Start(1);
        var (seed, kande) = (Find<Seed>(), Find<Vandkande>());
        Assert.InRange(seed.seedType, 1, 4);
        At(seed, "space");
        // Holding the seed puts its sprite on the "seedHidden" sorting layer; the can cannot be
        // taken while the seed is held, and the seed cannot be taken while the can is held.
        Assert.Equal((true, "seedHidden"), (seed.seedSelected, seed.GetComponent<SpriteRenderer>().sortingLayerName));
        At(kande, "space");
        Assert.False(kande.kandeSelected);
        At(seed, "space");
        Assert.Equal((false, "seeds"), (seed.seedSelected, seed.GetComponent<SpriteRenderer>().sortingLayerName));
        At(kande, "space");
        Assert.True(kande.kandeSelected);
        At(seed, "space");
        Assert.False(seed.seedSelected);
    }

    [Fact]
    public void PlantingCopiesTheSeedsCropOncePerPlot()
    {
        Start(1);
        var (seed, plot, brændevin, type) = (Find<Seed>(), Find<Plant>(), Stats.brændevinStats, (int)Find<Seed>().seedType);
        var crop = Plant();
        // seedType 1 to 4 picks the template in Program's order, and the copy lands on the plot.
        Assert.Equal(new[] { "Kartoffel", "Aubergine", "Græskar", "Jordbær" }[type - 1] + "(Clone)", crop.name);
        Assert.Equal((1.5f, -1.5f), (crop.transform.position.x, crop.transform.position.y));
        // Planting costs 2 brændevin and empties Jeppe's hand.
        Assert.Equal((brændevin - 2, false), (Stats.brændevinStats, seed.seedSelected));
        At(seed, "space");
        Assert.False(seed.seedSelected);
        // After 55 frames the seed is taken again, but pressing at the occupied plot keeps it in
        // hand; once the crop is destroyed, the plot takes exactly one new crop.
        Engine.Run(55);
        At(seed, "space");
        At(plot, "space");
        Assert.True(seed.seedSelected);
        Object.Destroy(crop);
        Engine.Run(2);
        At(plot, "space");
        Assert.Single(Object.FindObjectsOfType<Crops>(), c => c.transform.position.y == -1.5f);
    }

    [Fact]
    public void ACropIsWateredGrowsAndRots()
    {
        Start(1);
        var crop = Plant();
        Engine.Run(1);
        // The drop copied near the farm, with x below 10, is told apart from the template at x 20;
        // watering costs 1 brændevin and removes the drop.
        var drop = Object.FindObjectsOfType<SpriteRenderer>().Single(s => s.gameObject.name == "Vanddråbe(Clone)" && s.transform.position.x < 10);
        At(Find<Vandkande>(), "space");
        var (hp, brændevin) = (Stats.HPStats, Stats.brændevinStats);
        At(crop.transform, "space");
        Assert.Equal(brændevin - 1, Stats.brændevinStats);
        Assert.True(crop.GetComponent<Crops>().splashAudio.isPlaying);
        Assert.False(drop);
        var anim = crop.GetComponent<Animator>();
        // Counting from the watering frame, the crop grows between 295 and 405 frames and rots
        // between 645 and 755; pressing at the can and then on the rotten crop removes it, leaving
        // HP unchanged and brændevin 2 below its value before watering.
        Engine.Run(295);
        Assert.False(anim.GetBool("grow"));
        Engine.Run(110);
        Assert.True(anim.GetBool("grow"));
        Engine.Run(240);
        Assert.False(anim.GetBool("rot"));
        Engine.Run(110);
        Assert.True(anim.GetBool("rot"));
        At(Find<Vandkande>(), "space");
        At(crop.transform, "space");
        Assert.False(crop);
        Assert.Equal((hp, brændevin - 2), (Stats.HPStats, Stats.brændevinStats));
    }

    [Fact]
    public void SampleRunPlantsWatersAndHarvests()
    {
        Start(0);
        var output = new StringWriter();
        // Each 25-frame walk covers 1.5 units, going seed, plot, can, crop, can, crop, and 400
        // frames of growth come before the harvest; brændevin ends 4 lower and HP 8 higher.
        Program.Play(new StringReader("1 return\n110\n25 d\n1 space\n25 s\n1 space\n25 a\n1 space\n25 d\n1 space\n25 a\n1 space\n25 d\n400\n1 space\n50\n"), output);
        var lines = output.ToString().Split('\n');
        // Reads the number at the end of the first or the last output line that carries the label.
        float Shown(string name, bool last) => float.Parse((last ? lines.Last(l => l.Contains(name)) : lines.First(l => l.Contains(name))).Split(' ').Last());
        Assert.Equal(Shown("Brændevin:", false) - 4, Shown("Brændevin:", true));
        Assert.Equal(Shown("HP:", false) + 8, Shown("HP:", true));
    }

    [Fact]
    public void StatsStartBetween40And60AndShowRounded()
    {
        Start(1);
        // With seed 1 each stat starts as a whole number from 40 to 60, and 55.4 is shown as "55".
        foreach (var stat in new[] { Stats.HPStats, Stats.nilleStats, Stats.pengeStats, Stats.brændevinStats })
            Assert.True(stat >= 40 && stat <= 60 && stat == Mathf.Round(stat));
        Stats.HPStats = 55.4f;
        Engine.Run(1);
        Assert.Equal("55", Stats.HP.text);
    }

    [Fact]
    public void AStatAtZeroOrHundredLosesTheGameButNotAtTheDaysEnd()
    {
        Start(1);
        Stats.HPStats = 0;
        Engine.Run(1);
        // Losing sets lost and the fade's "lost" bool and fills the fade text at size 30; on day 1
        // it reports 0 days survived.
        Assert.True(Stats.lost && Stats.fadeAnim.GetBool("lost"));
        Assert.StartsWith("Jeppe har ingen penge tilbage", Stats.fadeText.text);
        Assert.EndsWith("Du overlevede 0 dage", Stats.fadeText.text);
        Assert.Equal(30, Stats.fadeText.fontSize);
        Start(1);
        Stats.nilleStats = 100;
        Engine.Run(1);
        Assert.StartsWith("Jeppe førsøger at uddybe sin kærlighed til Nille", Stats.fadeText.text);
        Start(1);
        // While the cart is in transition, a stat at zero does not lose the game.
        Stats.vogn.transition = true;
        Stats.pengeStats = 0;
        Engine.Run(1);
        Assert.False(Stats.lost);
    }

    [Fact]
    public void ClockShowsTheTimeAndTakesNilleAndPenge()
    {
        Start(1);
        var ur = Find<clock>().GetComponent<UnityEngine.UI.Text>();
        Assert.Equal("10:00 AM", ur.text);
        // Difficulty 5 takes 10 Nille in 55 frames and 10 or 20 penge; back at 0.3, the clock
        // reads 10:05 after 165 frames and 10:15 after 505.
        clock.difficulty = 5;
        (Stats.nilleStats, Stats.pengeStats) = (50, 50);
        Engine.Run(55);
        Assert.Equal(40, Stats.nilleStats);
        Assert.Contains(Stats.pengeStats, new[] { 40f, 30f });
        clock.difficulty = 0.3f;
        Engine.Run(110);
        Assert.Equal("10:05 AM", ur.text);
        Engine.Run(340);
        Assert.Equal("10:15 AM", ur.text);
    }

    [Fact]
    public void TheBailiffComesEachHourAndIsPaid()
    {
        Start(1);
        var (ride, vogn) = (Find<rideFogenController>(), Find<TruckMovement>());
        // After 40 s the clock reads 11:00, the cart and the bailiff tween in, and his text is
        // still hidden.
        Live(40);
        Assert.Equal("11:00 AM", Find<clock>().GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(vogn.GetComponent<Animator>().GetBool("tweenIn") && vogn.ridefogenAnim.GetBool("tweenIn"));
        Assert.False(ride.rigefodText.gameObject.activeSelf);
        var skat = PayTheBailiff();
        // The tax lies from 20 to 29 and comes off HP.
        Assert.InRange(skat, 20, 29);
        Assert.Equal(50 - skat, Stats.HPStats);
        Assert.Equal("Du slipper vist denne gang haha, din dumme bonde!", ride.rigefodText.text);
        // Eleven seconds later the bailiff tweens out, his text hides and the game goes on.
        Live(11);
        Assert.True(vogn.ridefogenAnim.GetBool("tweenOut"));
        Assert.False(ride.rigefodText.gameObject.activeSelf || Stats.lost);
    }

    [Fact]
    public void LeavingTheBailiffUnpaidLosesTheGame()
    {
        Start(1);
        // Without paying, 53 s is enough to lose.
        Live(53);
        Assert.True(Stats.lost);
        Assert.StartsWith("Jeppe bliver pryglet ihjel af ridefogeden", Stats.fadeText.text);
    }

    [Fact]
    public void TheDayEndsAtPmAndTheNextDayKeepsTheCount()
    {
        Start(1);
        Live(40);
        PayTheBailiff();
        // Forty seconds, the 2 s payment and 38 s more reach PM and end day 1: the day turns 2,
        // difficulty 0.5, and the fade shows "Dag 2".
        Live(38);
        Assert.Equal((" PM", 2f, 0.5f), (Find<clock>().hourType, clock.day, clock.difficulty));
        Assert.Equal(("Dag 2", 109, true), (Stats.fadeText.text, Stats.fadeText.fontSize, Stats.fadeAnim.GetBool("nyDag")));
        var first = Stats;
        // A hundred frames later the farm is reloaded: the old Stats is destroyed, the clock is
        // back at 10 and the day count stays 2.
        Engine.Run(100);
        Assert.True(Stats != first && !first);
        Assert.Equal((1, 10f, 2f), (SceneManager.GetActiveScene().buildIndex, Find<clock>().clockHour, clock.day));
        Cursor.visible = false;
        // Losing on day 2 reports 1 day; 105 frames later the menu is back with day 1, difficulty
        // 0.2 and the cursor visible.
        Stats.HPStats = 0;
        Engine.Run(1);
        Assert.EndsWith("Du overlevede 1 dag", Stats.fadeText.text);
        Engine.Run(105);
        Assert.Equal((0, 1f, 0.2f, true), (SceneManager.GetActiveScene().buildIndex, clock.day, clock.difficulty, Cursor.visible));
    }

    [Fact]
    public void NillePriestAndShoemakerTradeInTheirTriggers()
    {
        Start(1);
        (Stats.HPStats, Stats.nilleStats, Stats.pengeStats, Stats.brændevinStats) = (50, 50, 50, 50);
        var (wife, priest, shoemaker) = (Find<nille>(), Find<præstController>(), Find<skomagerController>());
        // Each At moves Jeppe into the next trigger, which hides the previous character's text;
        // going back to the origin hides the shoemaker's.
        At(wife, "space");
        Assert.True(wife.nilleText.gameObject.activeSelf && wife.nilleAudio.isPlaying && wife.coin.isPlaying);
        At(priest, "space");
        Assert.False(wife.nilleText.gameObject.activeSelf);
        Assert.True(priest.præstText.gameObject.activeSelf && priest.audio.isPlaying);
        At(shoemaker, "space");
        Assert.False(priest.præstText.gameObject.activeSelf || priest.audio.isPlaying);
        Assert.True(shoemaker.skomagerText.gameObject.activeSelf && shoemaker.brændevinSound.isPlaying && shoemaker.coinSound.isPlaying);
        Jeppe.position = new Vector3(0, 0, 0);
        Engine.Run(1);
        Assert.False(shoemaker.skomagerText.gameObject.activeSelf);
        // The net result of the three trades, starting from 50 each.
        Assert.Equal((44f, 55f, 52f, 55f), (Stats.HPStats, Stats.nilleStats, Stats.pengeStats, Stats.brændevinStats));
    }
}
