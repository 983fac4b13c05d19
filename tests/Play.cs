using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays scene 0 as example/ builds it, from a fresh start; the scripts keep static state, so
/// the tests run one at a time.
/// </summary>
public partial class GameTests
{
    const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
    static readonly FieldInfo hp = typeof(Character).GetField("hp", Hidden);
    readonly EnemyController spawner;

    public GameTests()
    {
        // The statics as a new run of the program finds them.
        typeof(PauseController).GetField("isDied", Hidden).SetValue(null, false);
        typeof(PauseController).GetField("isPause", Hidden).SetValue(null, false);
        Dice(new System.Random());
        Time.timeScale = 1;
        Host.quit = false;
        Host.mouse = new Vector3(400, 300, 0);
        Host.scenes[0] = Scene.Build;
        Host.Load(0);
        spawner = Host.objects.Select(g => g.GetComponent<EnemyController>()).First(c => c != null);
    }

    static MinePlayer Player => MinePlayer.GetPlayer();

    static void Run(int frames, params KeyCode[] keys)
    {
        Host.held.UnionWith(keys);
        Host.Run(frames);
        Host.held.Clear();
    }

    static List<GameObject> All(string name) => Host.objects.Where(g => g.name == name).ToList();

    static List<GameObject> Enemies() => Host.objects.Where(g => g.tag == "Enemy").ToList();

    static void KillEnemies()
    {
        foreach (GameObject enemy in Enemies())
        {
            enemy.GetComponent<Character>().Hit(1000);
        }
    }

    static GameObject Place(GameObject prefab, float x, float z) => Object.Instantiate(prefab, new Vector3(x, 1, z), Quaternion.identity);

    static int Hp(GameObject g) => (int)hp.GetValue(g.GetComponent<Character>());

    static void Dice(System.Random random) => typeof(EnemyController).GetField("random", Hidden).SetValue(null, random);

    /// <summary>
    /// The spawner's dice: the given rolls, then always the top of the range.
    /// </summary>
    class Rolls : System.Random
    {
        readonly Queue<int> rolls;

        public Rolls(params int[] values)
        {
            rolls = new Queue<int>(values);
        }

        public override int Next(int minValue, int maxValue) => rolls.Count > 0 ? rolls.Dequeue() : maxValue - 1;
    }
}
