using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's per-line method, as a player types it, and reads what the
/// game's scripts changed.
/// </summary>
static class Player
{
    public static readonly string[] ToFinish = { "right(1);", "forward(5);", "left(1);", "forward(3);" };
    public static readonly Color Green = new Color32(65, 125, 65, 122), Red = new Color32(190, 80, 80, 122);

    public static void Play(params string[] lines)
    {
        System.Console.SetError(TextWriter.Null);
        Program.Start();
        foreach (string line in lines) Program.Line(line);
    }

    public static void InLevel(params string[] lines) => Play(new[] { "Play", "Levels", "Level1" }.Concat(lines).ToArray());

    public static GameObject Cube => GameObject.FindGameObjectWithTag("Player");
    public static GameManager Manager => Object.FindObjectsOfType<GameManager>().Single();
    public static Text Shown(string name) => GameObject.Find(name).GetComponent<Text>();

    public static void At(Vector3 expected, Transform transform) =>
        Assert.True(transform.position == expected, $"at {transform.position}, not {expected}");
}
