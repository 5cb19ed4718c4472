// Does the Unity editor's part: builds the scene and plays a frame (0.02 s) per line of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Plays one frame for each input line until ReadLine returns null at the end of input. It then
    /// prints a line for each active object, with nothing after the rotation when the object has no
    /// Text. Last it unloads the scene, so every script gets OnDestroy.
    /// </summary>
    public static void Main()
    {
        LoadScene();
        string line;
        while ((line = Console.ReadLine()) != null)
            Frame(line);
        foreach (var g in PlayerLoop.scene.Where(g => g.activeSelf))
            Console.WriteLine($"{g.name} {g.transform.position} {g.transform.rotation} {g.GetComponent<Text>()?.text}");
        PlayerLoop.Unload();
    }

    public static void LoadScene()
    {
        // Unloading first lets the tests call this again: the old objects get OnDestroy and leave
        // the static scene. Without it, Find, which returns the first active match, would keep
        // finding the old objects.
        PlayerLoop.Unload();
        var ball = Make("Ball", 0, 0, 0);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<CollisionManager>();
        ball.AddComponent<CollisionSphere>();
        ball.AddComponent<taskManager>();
        Make("Joypad", 4, 0, 0).AddComponent<Movement>();
        Make("Player", 0, 0, -2).AddComponent<Movimento>();
        var enemy = Make("Enemy", -4, 0, 0);
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<EnemyMovement>();
        Make("Front", -6, 0, 0);
        Make("Left", 0, 0, -4);
        Make("Right", 0, 0, 4);
        Make("Target", 0, 0, 2).tag = "HIT";
        Make("Text", 0, 0, 0).AddComponent<Text>();
        var cube = Make("Cube", 0, 3, 0);
        cube.AddComponent<customAnimation>();
        var manager = Make("Manager", 0, 0, 0);
        manager.AddComponent<ScoreManager>();
        // Set fills private fields by name before any frame runs, so each script's Start already
        // sees them.
        Set(manager.AddComponent<Spawner>(), "cube", cube);
        Set(manager.AddComponent<AggiungiOggetti>(), "obj", cube);
        var save = manager.AddComponent<SaveManager>();
        Set(save, "filename", "positions.txt");
        Set(save, "objReference", ball);
    }

    public static void Frame(string line)
    {
        var hits = new List<GameObject>();
        // Words are split on spaces and tested in order: click, a KeyCode name, hit=Name of an
        // active object, and Horizontal= or Vertical= with a number read in the invariant culture.
        // Anything else, such as hit=Nobody or a=b=c, is reported and skipped.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var pair = word.Split('=');
            if (word == "click")
                Input.mouseUp = true;
            else if (Enum.IsDefined(typeof(KeyCode), word))
                Input.keysDown.Add(Enum.Parse<KeyCode>(word));
            else if (pair.Length == 2 && pair[0] == "hit" && GameObject.Find(pair[1]) is GameObject touched)
                hits.Add(touched);
            else if (pair.Length == 2 && pair[0] is "Horizontal" or "Vertical" && float.TryParse(pair[1], CultureInfo.InvariantCulture, out var value))
                Input.axes[pair[0]] = value;
            else
                Console.WriteLine("Unknown input: " + word);
        }
        var ball = GameObject.Find("Ball");
        // The queued hits run inside the loop after Start and before Update, each colliding the
        // ball with the object at that object's position; the loop clears all input set here at
        // the end of the frame.
        PlayerLoop.Frame(() => hits.ForEach(g => PlayerLoop.Collide(ball, g, g.transform.position)));
    }

    static GameObject Make(string name, float x, float y, float z)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    // As Unity's scene loading sets a [SerializeField] field.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
