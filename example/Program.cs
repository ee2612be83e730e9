// Værtens del af Unity: bygger menuen (scene 0) og gården (scene 1) som scenefilerne ville,
// affyrer det scenerne forbinder (startknappen, fadens animationsevents) og kører spillet fra input.
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for the two scene files: Play drives frames from text, the nested classes fire what
/// the scenes would connect, and Menu and Farm build the scenes.
/// </summary>
public static class Program
{
    public static void Main() => Play(System.Console.In, System.Console.Out);

    // hver linje "N tast tast ...": tasterne holdes i N billeder, derefter skrives scenen
    public static void Play(TextReader input, TextWriter output)
    {
        // The builders are added in order, so Menu gets build index 0 and Farm index 1; clearing
        // first keeps a second call, as the tests make, from adding them again.
        Engine.Scenes.Clear();
        Engine.Scenes.Add(Menu);
        Engine.Scenes.Add(Farm);
        SceneManager.LoadScene(0);
        // Reads until the input ends, and blank lines are skipped before anything is parsed.
        for (string line; (line = input.ReadLine()) != null;)
        {
            var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // The first word is the frame count and must be an integer or int.Parse throws; the
            // rest are held keys, so "25 d" holds d for 25 frames.
            Engine.Run(int.Parse(words[0]), words.Skip(1).ToArray());
            // Jeppe only exists in the farm, so in the menu the lookup is null and only the scene
            // index is printed.
            var jeppe = Object.FindObjectOfType<PlayerMovement>();
            output.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + (jeppe ? ", Jeppe " + jeppe.transform.position : ""));
            // Labels with empty text are left out, so the characters' speech labels appear only
            // once something fills them.
            foreach (var text in Object.FindObjectsOfType<Text>().Where(t => t.text != ""))
                output.WriteLine("  " + text.gameObject.name + ": " + text.text);
        }
    }

    // menuens knap
    class StartButton : MonoBehaviour
    {
        public changeScene menu;
        /// <summary>
        /// GetKeyDown is true only in the frame return goes down, so holding it calls fade once.
        /// </summary>
        void Update() { if (Input.GetKeyDown("return")) menu.fade(); }
    }

    // animationens event, ca. 2 s efter triggeren
    class FadeEvent : MonoBehaviour
    {
        /// <summary>
        /// Polls the animator's bool each frame in place of an animation event: once it is set, it
        /// waits 2 s and runs the action; at 50 frames a second that is 100 frames, which is why
        /// the tests run 105 after pressing return.
        /// </summary>
        public Animator anim;
        public string trigger;
        public System.Action action;
        bool fired; // én gang pr. scene: eventet loader en scene, som bygger en ny fade
        void Update()
        {
            // Without fired, every frame the bool stays set would start another coroutine and run
            // the action again.
            if (fired || !anim.GetBool(trigger)) return;
            fired = true;
            StartCoroutine(Later());
        }
        IEnumerator Later()
        {
            yield return new WaitForSeconds(2);
            action();
        }
    }

    static GameObject Put(string name, float x, float y)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Labels sit at the origin; shown false deactivates them, which is how the speech labels start
    /// hidden.
    /// </summary>
    static Text Label(string name, string text = "", bool shown = true)
    {
        var label = Put(name, 0, 0).AddComponent<Text>();
        label.text = text;
        label.gameObject.SetActive(shown);
        return label;
    }

    /// <summary>
    /// Each call adds a separate AudioSource, so two sounds on one person, such as the bailiff's
    /// voice and coins, are distinct components.
    /// </summary>
    static AudioSource Sound(Component owner) => owner.gameObject.AddComponent<AudioSource>();

    /// <summary>
    /// Adds one FadeEvent per trigger, so the farm's fade object carries two, one watching "nyDag"
    /// and one watching "lost".
    /// </summary>
    static void On(Animator anim, string trigger, System.Action action)
    {
        var e = anim.gameObject.AddComponent<FadeEvent>();
        (e.anim, e.trigger, e.action) = (anim, trigger, action);
    }

    /// <summary>
    /// The fade animator is shared: changeScene sets its bool through fade, and the FadeEvent
    /// watching "fadeOut" then calls nextScene, which is the route from return to the farm.
    /// </summary>
    static void Menu()
    {
        var fade = Put("Fade", 0, 0).AddComponent<Animator>();
        var menu = Put("Menu", 0, 0);
        menu.AddComponent<AudioSource>();
        var change = menu.AddComponent<changeScene>();
        change.animFade = fade;
        menu.AddComponent<StartButton>().menu = change;
        On(fade, "fadeOut", change.nextScene);
        var music = Put("Musik", 0, 0).AddComponent<audioController>();
        music.audio = Sound(music);
        Label("Start", "Jeppe på Bjerget: tryk return");
    }

    // gården: Jeppe starter i (0,0), frøet ligger i (1.5,0), vandkanden i (0,-1.5) og pladserne i (1.5,-1.5) og (3,-1.5);
    // Nille (-6,3), præsten (0,3.5), skomageren (6,3), ridefogeden (-6,-2.5) ved vognen
    static void Farm()
    {
        // The camera alone sits at z -10; every other object stays at z 0.
        Put("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var jeppe = Put("Jeppe", 0, 0);
        var player = jeppe.transform;
        var move = jeppe.AddComponent<PlayerMovement>();
        move.sr = jeppe.AddComponent<SpriteRenderer>();
        move.rb = jeppe.AddComponent<Rigidbody2D>();
        move.anim = jeppe.AddComponent<Animator>();
        move.particles = jeppe.AddComponent<ParticleSystem>();
        // Jeppe's collider is solid, while the people's colliders made by Person are triggers.
        jeppe.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);

        // One fade animator serves Stats, nextDay and both FadeEvents; "nyDag" leads to startDay
        // and "lost" to GameLost.
        var fade = Put("Fade", 0, 0).AddComponent<Animator>();
        var stats = Put("Stats", 0, 0).AddComponent<Stats>();
        (stats.HP, stats.Nille, stats.Penge, stats.Brændevin) = (Label("HP"), Label("Nille"), Label("Penge"), Label("Brændevin"));
        (stats.fadeAnim, stats.fadeText) = (fade, Label("FadeTekst"));
        var day = fade.gameObject.AddComponent<nextDay>();
        (day.fadeAnim, day.fadeText, day.stats) = (fade, stats.fadeText, stats);
        On(fade, "nyDag", day.startDay);
        On(fade, "lost", day.GameLost);

        // The clock writes its time into this Text, which the tests read from the clock's object.
        var ur = Put("Ur", 0, 0);
        ur.AddComponent<Text>();
        var klok = ur.AddComponent<clock>();
        var cart = Put("Vogn", -6, -3.5f);
        cart.AddComponent<Animator>();
        var vogn = cart.AddComponent<TruckMovement>();
        // Bailiff, cart, clock and Stats reference each other, and every link is set here before
        // any frame runs.
        var ride = Person<rideFogenController>("Ridefogeden", -6, -2.5f);
        (ride.rigefodText, ride.stats, ride.vogn, ride.audio, ride.audioCoins) = (Label("RidefogedTekst", "", false), stats, vogn, Sound(ride), Sound(ride));
        (vogn.ridefogenAnim, vogn.clock, vogn.nextDay, vogn.ride, vogn.stats) = (ride.gameObject.AddComponent<Animator>(), klok, day, ride, stats);
        (klok.stats, klok.vogn, stats.vogn) = (stats, vogn, vogn);

        var wife = Person<nille>("Nille", -6, 3);
        (wife.nilleText, wife.stats, wife.nilleAudio, wife.coin) = (Label("NilleTekst", "Nille: Giv mig pengene, Jeppe! (space)", false), stats, Sound(wife), Sound(wife));
        var priest = Person<præstController>("Præsten", 0, 3.5f);
        (priest.præstText, priest.stats, priest.audio) = (Label("PræstTekst", "Præsten: Bed med mig, Jeppe (space)", false), stats, Sound(priest));
        var shoemaker = Person<skomagerController>("Skomageren", 6, 3);
        (shoemaker.skomagerText, shoemaker.stats, shoemaker.coinSound, shoemaker.brændevinSound) = (Label("SkomagerTekst", "Jacob Skomager: Køb brændevin (space)", false), stats, Sound(shoemaker), Sound(shoemaker));

        var seedObject = Put("Frø", 1.5f, 0);
        seedObject.AddComponent<SpriteRenderer>();
        seedObject.AddComponent<Animator>();
        var seed = seedObject.AddComponent<Seed>();
        var kandeObject = Put("Vandkande", 0, -1.5f);
        kandeObject.AddComponent<SpriteRenderer>();
        var kande = kandeObject.AddComponent<Vandkande>();
        (seed.playerTransform, seed.kande, kande.playerTransform, kande.seed) = (player, kande, player, seed);

        // det Plant og Crops kopierer ligger uden for banen
        var drop = Put("Vanddråbe", 20, 22);
        drop.AddComponent<SpriteRenderer>();
        // Templates lie at x 20, 22, 24 and 26 on y 20; Plant receives them in this order as
        // potato, aubergine, pumpkin and strawberry, and the tests map seedType 1 to 4 onto it.
        var crops = new[] { "Kartoffel", "Aubergine", "Græskar", "Jordbær" }.Select((name, i) =>
        {
            var crop = Put(name, 20 + 2 * i, 20);
            crop.AddComponent<SpriteRenderer>();
            crop.AddComponent<Animator>();
            var c = crop.AddComponent<Crops>();
            (c.waterDropPrefab, c.vandkande, c.player, c.seed, c.stats, c.splashAudio, c.harvestAudio) = (drop, kande, player, seed, stats, Sound(c), Sound(c));
            return crop;
        }).ToArray();
        // Two plots, at x 1.5 and 3 on y -1.5, share the same templates and seed.
        foreach (var x in new[] { 1.5f, 3f })
        {
            var plot = Put("Plads", x, -1.5f).AddComponent<Plant>();
            (plot.potato, plot.ubergine, plot.pumpkin, plot.strawberry) = (crops[0], crops[1], crops[2], crops[3]);
            (plot.seed, plot.playerTransform, plot.stats, plot.audio) = (seed, player, stats, Sound(plot));
        }
    }

    /// <summary>
    /// People get a trigger collider at their position, which the tests enter by placing Jeppe on
    /// it.
    /// </summary>
    static T Person<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        var go = Put(name, x, y);
        go.AddComponent<Collider2D>().isTrigger = true;
        return go.AddComponent<T>();
    }
}
