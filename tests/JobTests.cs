using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene and Input are shared: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// The same keys are held for every frame, so a key's GetKeyDown is true only in the first
    /// frame of a run, because from the second frame on that key is already in the previous frame's
    /// set.
    /// </summary>
    static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    /// <summary>
    /// Rounds to two places so that the float drift from many 0.02-second steps cannot break an
    /// exact comparison.
    /// </summary>
    static (double, double) At(GameObject o) => (Math.Round(o.transform.position.x, 2), Math.Round(o.transform.position.y, 2));

    static (double, double)[] Coins() => Program.With<Collectable>().Select(At).ToArray();

    [Fact]
    public void Walk_StaysOnTheGroundBetweenItsBounds()
    {
        Program.BuildScene();
        Transform player = GameObject.Find("Player").transform;
        Run(1);
        Assert.Equal(-7.65f, player.position.x);
        // With speed 5 and a frame time of 0.02, one frame moves the player 0.1, so -7.65 becomes
        // -7.55. Holding up leaves y where it was.
        Run(1, "right", "up");
        Assert.Equal(-7.55f, player.position.x, 4);
        Assert.Equal(-1.19f, player.position.y);
        Run(200, "right");
        Assert.Equal(7.65f, player.position.x);
        Run(200, "left", "down");
        Assert.Equal(new Vector3(-7.65f, -1.19f, 0), player.position);
    }

    [Fact]
    public void Animate_PlaysEachKeysStateAndFacesTheWalk()
    {
        Program.BuildScene();
        Animator animator = GameObject.Find("Player").GetComponent<Animator>();
        Run(1, "right");
        Assert.Equal(("chico_walking_anim", -1f), (animator.state, animator.transform.localScale.x));
        Run(1);
        Assert.Equal("chico_stand", animator.state);
        Run(1, "left");
        Assert.Equal(("chico_walking_anim", 1f), (animator.state, animator.transform.localScale.x));
        Run(1, "down");
        Assert.Equal("chico_sit_anim", animator.state);
        Run(1);
        Assert.Equal("chico_get_up_anim", animator.state);
    }

    [Fact]
    public void Steer_MovesOnBothAxesWithinItsBox()
    {
        Program.BuildScene();
        Transform steered = GameObject.Find("Steered").transform;
        // Steered also moves 5 × 0.02 = 0.1 per frame, on each axis separately.
        Run(1, "right", "up");
        Assert.Equal((0.1, 0.1), At(steered.gameObject));
        Run(200, "right", "up");
        Assert.Equal(new Vector3(14, 4.8f, 0), steered.position);
        Run(200, "left", "down");
        Assert.Equal(new Vector3(-4, -3.2f, 0), steered.position);
    }

    [Fact]
    public void ScrollBackground_SpawnsOneFollowOnThenGoes()
    {
        Program.BuildScene();
        Run(140);
        Assert.Equal(new[] { (-14.0, -0.69), (41.88, -0.69) }, Program.With<BGScroller>().Select(At));
        Run(316);
        Assert.Equal(new[] { (10.28, -0.69) }, Program.With<BGScroller>().Select(At));
    }

    [Fact]
    public void Scroll_MovesTheCoinsLeft()
    {
        Program.BuildScene();
        Run(101);
        Assert.Equal(new[] { -5.0, -4, -3, -2, -1 }, Coins().Select(c => c.Item1));
    }

    [Fact]
    public void CoinWaves_LineAtStartThenAWaveEveryThreeSeconds()
    {
        Program.BuildScene();
        Run(1);
        // With the spawner's a = -0.2 and b = -1.19, the arc is y = -0.2x² - 1.19 for x from -2 to
        // 2, so x = ±2 gives -0.8 - 1.19 = -1.99. The line steps down 0.2 per coin from b.
        double[] line = { -1.19, -1.39, -1.59, -1.79, -1.99 }, arc = { -1.99, -1.39, -1.19, -1.39, -1.99 };
        Assert.Equal(line.Select((y, i) => ((double)i, y)), Coins());
        // At 0.02 seconds a frame, three seconds is 150 frames. After 148 frames no new wave has
        // appeared, and after 152 frames one has.
        Run(147);
        Assert.DoesNotContain(Coins(), c => c.Item1 > -3);
        Run(4);
        double[] wave = Coins().Where(c => c.Item1 > -3).Select(c => c.Item2).ToArray();
        Assert.True(wave.SequenceEqual(line) || wave.SequenceEqual(arc));
    }

    [Theory]
    [InlineData(5, new[] { -2.0, -1, 0, 1, 2 })]
    [InlineData(4, new[] { -2.0, -1, 0, 1 })]
    public void CoinWaves_ArcIsCentredOnTheSpawner(int count, double[] xs)
    {
        Program.BuildScene();
        var spawner = GameObject.Find("CoinSpawner").GetComponent<InstantiateCoinsForm>();
        Program.Set(spawner, "linear", false);
        Program.Set(spawner, "rainbow", true);
        Program.Set(spawner, "m_maxCoins", count);
        Run(1);
        // The formula gives the y values that the arc should have at each expected x. With four
        // coins, x stops at 1.
        Assert.Equal(xs.Select(x => (x, Math.Round(-0.2 * x * x - 1.19, 2))), Coins());
    }

    [Fact]
    public void PickUp_CountsTheCoinAndSendsOneFlyingFromIt()
    {
        Program.BuildScene();
        var log = new StringWriter();
        Console.SetOut(log);
        Run(46, "right");
        Assert.Equal("collected" + Environment.NewLine, log.ToString());
        Assert.Equal((4, "1"), (Coins().Length, GameObject.Find("CoinsCounter").GetComponent<Text>().text));
        Assert.Equal((-2.25, -1.19), At(Program.With<CollectCoin>().Single()));
        Run(7, "right");
        Assert.Equal("2", GameObject.Find("CoinsCounter").GetComponent<Text>().text);
    }

    [Fact]
    public void PickUp_UntouchedCoinGoesAfterSevenSecondsUncounted()
    {
        Program.BuildScene();
        Program.Set(GameObject.Find("CoinSpawner").GetComponent<InstantiateCoinsForm>(), "b", 3f);
        // Seven seconds is 350 frames. At 349 frames all five coins still exist, and at 353 they
        // are gone without changing the counter.
        Run(349);
        Assert.Equal(5, Coins().Count(c => c.Item1 < -13));
        Run(4);
        Assert.DoesNotContain(Coins(), c => c.Item1 < -13);
        Assert.Equal("", GameObject.Find("CoinsCounter").GetComponent<Text>().text);
    }

    [Fact]
    public void FlyToCounter_MovesAtItsSpeedAndGoesOnArrival()
    {
        Program.BuildScene();
        Run(46, "right");
        Transform flying = Program.With<CollectCoin>().Single().transform;
        Vector3 target = GameObject.Find("CoinsCounter").transform.position, start = flying.position;
        Run(1);
        // CollectCoin's speed 10 × 0.02 means one frame brings the coin 0.2 closer to the counter.
        Assert.Equal(0.2, Math.Round(Distance(start, target) - Distance(flying.position, target), 4));
        Run(34);
        Assert.Contains(flying.gameObject, Engine.Objects);
        // Destroy is deferred, so the coin leaves Engine.Objects only at the end of the frame in
        // which it arrives.
        Run(1);
        Assert.DoesNotContain(flying.gameObject, Engine.Objects);
    }

    static double Distance(Vector3 a, Vector3 b) => Math.Sqrt(Math.Pow(a.x - b.x, 2) + Math.Pow(a.y - b.y, 2));

    [Fact]
    public void Quit_EscapeEndsTheRun()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // Main stops after the "escape" frame because Engine.Quit is checked before the next
        // ReadLine. "right" is never read, so exactly two lines are printed.
        Console.SetIn(new StringReader("\nescape\nright\n"));
        Program.Main();
        Assert.Equal(2, output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
    }
}
