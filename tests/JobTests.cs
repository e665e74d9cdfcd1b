using UnityEngine;
using Xunit;

// The engine's scene and Input are shared: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    [Fact]
    public void Walk_StaysOnTheGroundBetweenItsBounds()
    {
        Program.BuildScene();
        Transform player = GameObject.Find("Player").transform;
        Run(1);
        Assert.Equal(-7.65f, player.position.x);
        Run(1, "right", "up");
        Assert.Equal(-7.55f, player.position.x, 4);
        Assert.Equal(-1.19f, player.position.y);
        Run(200, "right");
        Assert.Equal(7.65f, player.position.x);
        Run(200, "left", "down");
        Assert.Equal(new Vector3(-7.65f, -1.19f, 0), player.position);
    }
}
