// The start: builds the Arena scene on the stand-in in stubs/ and plays standard input as frames.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Arena
{
    /// <summary>
    /// Axis names in the order of words one to four of an input line. Play sets them by this index.
    /// </summary>
    static string[] axes = { "Horizontal", "Vertical", "Mouse X", "Jump" };

    /// <summary>
    /// Fire and Root are built with the prefab flag, so they stay out of the scene's object list
    /// and get no frames themselves. The mycelium is a 20 by 20 pad centred at 550, 550, spanning
    /// 540 to 560 on x and z. The player starts on it, inside the 500 to 600 spawn square.
    /// </summary>
    public static void Build()
    {
        var fire = new GameObject("Fire", true) { tag = "Kill" };
        fire.AddComponent<Collider>().size = new Vector3(4, 20, 4);
        fire.AddComponent<fireController>();
        var root = new GameObject("Root", true);
        root.AddComponent<Collider>().size = new Vector3(1, 0.2f, 1);
        root.AddComponent<rootController>();
        var game = new GameObject("Arena").AddComponent<gameController>();
        game.minSpawnX = game.minSpawnZ = 500;
        game.maxSpawnX = game.maxSpawnZ = 600;
        game.frequency = 10;
        game.firePrefab = fire;
        game.scoreText = new TextMeshProUGUI();
        var mycelium = new GameObject("Mycelium") { tag = "Mycelium" };
        mycelium.transform.position = new Vector3(550, 0, 550);
        mycelium.AddComponent<Collider>().size = new Vector3(20, 1, 20);
        var player = new GameObject("Player");
        player.transform.position = new Vector3(550, 1, 550);
        player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
        var controller = player.AddComponent<playerController>();
        controller.rootPrefab = root;
        controller.animator = player.AddComponent<Animator>();
    }

    public static void Main()
    {
        // The builder has to be registered first, because LoadScene clears the scene and then
        // calls the builder by name.
        SceneManager.builders["Arena"] = Build;
        SceneManager.LoadScene("Arena");
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Play(line));
    }

    /// <summary>
    /// A line gives the frame count, then the Horizontal, Vertical, Mouse X and Jump values, then
    /// any key names; fewer than five words throws. Axis values carry over into later lines. Keys
    /// are cleared after the first frame, so a key is down for one frame only. For example, "50 0 1
    /// 0 0" runs 50 frames of 0.02 s, which is one second with Vertical at 1.
    /// </summary>
    public static string Play(string line)
    {
        string[] words = line.Split(' ');
        for (int i = 0; i < 4; i++)
            Input.axes[axes[i]] = float.Parse(words[i + 1]);
        Input.keysDown.UnionWith(words.Skip(5));
        for (int frame = int.Parse(words[0]); frame > 0; frame--)
            SceneManager.Frame(0.02f);
        var player = GameObject.Find("Player").GetComponent<playerController>();
        // Animator values print as [name, value] pairs. Growths counts the scene objects named
        // Root, and each fire adds its position in brackets.
        return $"player {player.transform.position.x:0.00} {player.transform.position.z:0.00} angle {player.angle} {string.Join(" ", player.animator.values)}"
            + $" score {GameObject.Find("Arena").GetComponent<gameController>().scoreText.text} growths {SceneManager.objects.Count(o => o.name == "Root")} fires"
            + string.Concat(SceneManager.objects.Where(o => o.name == "Fire").Select(o => $" ({o.transform.position.x:0.0} {o.transform.position.y:0.0} {o.transform.position.z:0.0})"));
    }
}
