/*
 * Checks the Bounds script and the Cainos pack's camera, layer, altar, colour and movement scripts
 * on hand-built objects. Each test starts with Engine.Load of a builder that adds nothing and then
 * places its objects with Put. Trigger tests put the trigger at the origin and a Walker at x 5,
 * then move the walker onto the trigger and back.
 */
using Cainos.PixelArtTopDown_Basic;
using UnityEngine;
using Xunit;

// Bounds og Cainos-pakkens scripts bruges ikke i spillets scener: testene bygger objekterne som en scene ville
public class PackTests
{
    static GameObject Put(float x, float y)
    {
        var go = new GameObject();
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    // et objekt med krop og collider, der går ind i og ud af en trigger
    static GameObject Walker()
    {
        // Starts at x 5, away from the trigger at the origin; in Unity, trigger contacts need a
        // Rigidbody2D on one side.
        var go = Put(5, 0);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Collider2D>();
        return go;
    }

    static T Trigger<T>() where T : MonoBehaviour, new()
    {
        var go = Put(0, 0);
        go.AddComponent<Collider2D>().isTrigger = true;
        return go.AddComponent<T>();
    }

    [Fact]
    public void BoundsKeepsASpriteInTheCamerasView()
    {
        Engine.Load(() => { });
        var cam = Put(0, 0).AddComponent<Camera>();
        var sprite = Put(20, -20);
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<global::Bounds>().MainCamera = cam;
        Engine.Run(1);
        // From (20, -20), one frame pulls the sprite to (8.39, -4.5) with the camera at the
        // origin.
        Assert.Equal((8.39f, -4.5f), (Mathf.Round(sprite.transform.position.x * 100) / 100, sprite.transform.position.y));
    }

    [Fact]
    public void CameraFollowLerpsTowardsTheTarget()
    {
        Engine.Load(() => { });
        var target = Put(0, 0).transform;
        var cam = Put(0, 1);
        cam.AddComponent<CameraFollow>().target = target;
        Engine.Run(1);
        target.position = new Vector3(10, 0, 0);
        Engine.Run(1);
        // After the target jumps to x 10, one frame moves the camera 0.2, 2% of the gap, while y
        // stays 1; after 500 frames the gap is 10 × 0.98^500, about 0.0004.
        Assert.Equal(0.2f, cam.transform.position.x, 4);
        Assert.Equal(1, cam.transform.position.y);
        Engine.Run(500);
        Assert.Equal(10, cam.transform.position.x, 2);
    }

    [Fact]
    public void LayerTriggerSetsTheLayersWhenLeft()
    {
        Engine.Load(() => { });
        var trigger = Trigger<LayerTrigger>();
        (trigger.layer, trigger.sortingLayer) = ("Water", "Layer 2");
        var walker = Walker();
        var sprite = walker.AddComponent<SpriteRenderer>();
        var child = new GameObject().AddComponent<SpriteRenderer>();
        child.transform.SetParent(walker.transform);
        walker.transform.position = new Vector3(0, 0, 0);
        Engine.Run(1);
        // Inside the trigger nothing changes; on leaving, the layer "Water" (Unity's layer 4) and
        // the sorting layer "Layer 2" are set on the walker and its child sprite.
        Assert.Equal("Default", sprite.sortingLayerName);
        walker.transform.position = new Vector3(5, 0, 0);
        Engine.Run(1);
        Assert.Equal((4, "Layer 2", "Layer 2"), (walker.layer, sprite.sortingLayerName, child.sortingLayerName));
    }

    [Fact]
    public void AltarRunesFadeInWhileSomethingIsThere()
    {
        Engine.Load(() => { });
        var altar = Trigger<PropsAltar>();
        var rune = Put(0, 0).AddComponent<SpriteRenderer>();
        (altar.runes, altar.lerpSpeed) = (new System.Collections.Generic.List<SpriteRenderer> { rune }, 3);
        var walker = Walker();
        // The rune's alpha starts at 0, nears 1 after 100 frames with the walker inside, and falls
        // below 0.01 once it leaves.
        Engine.Run(1);
        Assert.Equal(0, rune.color.a);
        walker.transform.position = new Vector3(0, 0, 0);
        Engine.Run(100);
        Assert.True(rune.color.a > 0.99f);
        walker.transform.position = new Vector3(5, 0, 0);
        Engine.Run(100);
        Assert.True(rune.color.a < 0.01f);
    }

    [Fact]
    public void SpriteColourFollowsTheGradient()
    {
        Engine.Load(() => { });
        Random.InitState(3);
        var sprite = Put(0, 0).AddComponent<SpriteRenderer>();
        var colours = sprite.gameObject.AddComponent<SpriteColorAnimation>();
        colours.time = 2;
        colours.gradient = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(1, 0, 0, 1), 0), new GradientColorKey(new Color(0, 0, 1, 1), 1) } };
        // With time 2 one pass takes 100 frames, so blue rises 0.01 a frame, red and blue sum to 1
        // on this red-to-blue gradient, and 100 frames after the first colour it comes back.
        Engine.Run(1);
        var first = sprite.color;
        Engine.Run(1);
        Assert.Equal(0.01f, sprite.color.b - first.b, 4);
        Assert.Equal(1, sprite.color.r + sprite.color.b, 4);
        Engine.Run(99);
        Assert.Equal(first.b, sprite.color.b, 2);
    }

    [Fact]
    public void TopDownControllerMovesInEightDirections()
    {
        Engine.Load(() => { });
        var body = Put(0, 0).AddComponent<Rigidbody2D>();
        var anim = body.gameObject.AddComponent<Animator>();
        body.gameObject.AddComponent<TopDownCharacterController>().speed = 3;
        // Up and right give direction 1 and a diagonal at speed 3, 3/√2 ≈ 2.121 per axis; left
        // alone gives direction 3 and (-3, 0), down gives 0, and no key stops the body.
        Engine.Run(1, "w", "d");
        Assert.Equal((1, true), (anim.GetInteger("Direction"), anim.GetBool("IsMoving")));
        Assert.Equal((2.121f, 2.121f), (Mathf.Round(body.velocity.x * 1000) / 1000, Mathf.Round(body.velocity.y * 1000) / 1000));
        Engine.Run(1, "a");
        Assert.Equal((3, -3f, 0f), (anim.GetInteger("Direction"), body.velocity.x, body.velocity.y));
        Engine.Run(1, "s");
        Assert.Equal(0, anim.GetInteger("Direction"));
        Engine.Run(1);
        Assert.Equal((false, 0f, 0f), (anim.GetBool("IsMoving"), body.velocity.x, body.velocity.y));
    }
}
