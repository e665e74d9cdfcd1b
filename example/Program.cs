// The host's other part, played here in Unity's place: BuildScene makes the scene that a Unity scene
// file would hold, and Main runs one frame of the stand-in's loop for each line of standard input,
// holding the keys that the line names (left, right, up, down, escape), and prints the scene after it.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        BuildScene();
        GameObject player = GameObject.Find("Player"), steered = GameObject.Find("Steered");
        Animator animator = player.GetComponent<Animator>();
        Text counter = GameObject.Find("CoinsCounter").GetComponent<Text>();
        string line;
        for (int frame = 1; !Engine.Quit && (line = Console.ReadLine()) != null; frame++)
        {
            Engine.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Console.WriteLine($"{frame} player {Show(player)} {animator.state ?? "-"} facing {(animator.transform.localScale.x < 0 ? "right" : "left")}"
                + $" coins {With<Collectable>().Length} flying {With<CollectCoin>().Length} counter {counter.text}"
                + $" tiles [{string.Join(" ", With<BGScroller>().Select(o => $"{o.transform.position.x:0.00}"))}]"
                + $" steered {Show(steered)}");
        }
    }

    static string Show(GameObject o) => $"({o.transform.position.x:0.00}, {o.transform.position.y:0.00})";

    // The scene's objects that carry a T.
    public static GameObject[] With<T>() where T : Component => Engine.Objects.Where(o => o.GetComponent<T>() != null).ToArray();

    // Sets a script's serialized field by name, as loading a scene does.
    public static void Set(Component script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }

    static GameObject Make(GameObject o, Vector3 position)
    {
        o.transform.position = position;
        return o;
    }

    // The scene on a fresh engine: the player, the canvas and its counter, a background tile, a coin
    // spawner and a steered object.
    public static void BuildScene()
    {
        Engine.Reset();
        var player = new GameObject("Player") { tag = "Player" };
        Set(player.AddComponent<Character>(), "speed", 5);
        player.AddComponent<Animator>();
        player.AddComponent<anim_controller>();
        player.AddComponent<Collider2D>();

        Text counter = Make(new GameObject("CoinsCounter"), new Vector3(-7, 4, 0)).AddComponent<Text>();
        Set(new GameObject("Canvas").AddComponent<UIController>(), "m_coinsCounterText", counter);

        GameObject background = Engine.Prefab("Background");
        foreach (BGScroller tile in new[] { background.AddComponent<BGScroller>(), Make(new GameObject("Background"), new Vector3(0, -0.688f, 0)).AddComponent<BGScroller>() })
        {
            Set(tile, "m_speed", 10f);
            Set(tile, "m_background", background.transform);
        }

        GameObject flyingCoin = Engine.Prefab("FlyingCoin");
        Set(flyingCoin.AddComponent<CollectCoin>(), "m_speed", 10f);
        GameObject coin = Engine.Prefab("Coin");
        Set(coin.AddComponent<Collectable>(), "m_coin", flyingCoin);
        Set(coin.AddComponent<Scroller>(), "m_speed", 5f);
        coin.AddComponent<Pickable>();
        coin.AddComponent<Collider2D>();

        InstantiateCoinsForm spawner = new GameObject("CoinSpawner").AddComponent<InstantiateCoinsForm>();
        Set(spawner, "m_coin", coin);
        Set(spawner, "m_maxCoins", 5);
        Set(spawner, "a", -0.2f);
        Set(spawner, "b", -1.19f);
        Set(spawner, "linear", true);

        Set(new GameObject("Steered").AddComponent<MovementControl>(), "m_speed", 5f);
    }
}
