// A stand-in for Unity's scene manager: it holds the scene, rebuilds it by name and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    public static Dictionary<string, Action> builders = new();
    public static List<GameObject> objects = new();
    static Scene active;
    static HashSet<(Collider, Collider)> touching = new();

    public static Scene GetActiveScene() => active;

    public static void LoadScene(string name)
    {
        objects.Clear();
        active.name = name;
        builders[name]();
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var live = objects.ToList();
        foreach (var gameObject in live.Where(o => !o.started))
        {
            gameObject.started = true;
            Send(gameObject, "Start");
        }
        var colliders = live.SelectMany(o => o.components.OfType<Collider>()).ToList();
        var now = new HashSet<(Collider, Collider)>();
        foreach (var a in colliders)
            foreach (var b in colliders.Where(c => c != a))
            {
                // A pair gets OnTriggerStay on each frame it overlaps, the first frame included,
                // and OnTriggerExit once afterwards. Unity sends OnTriggerEnter and needs a
                // Rigidbody; this stub does neither and calls only non-public methods.
                string message = Overlap(a, b) && now.Add((a, b)) ? "OnTriggerStay" : touching.Contains((a, b)) ? "OnTriggerExit" : null;
                if (message != null)
                    Send(a.gameObject, message, b);
            }
        touching = now;
        foreach (var gameObject in live)
            Send(gameObject, "Update");
        Input.keysDown.Clear();
    }

    static bool Overlap(Collider a, Collider b)
    {
        Vector3 d = a.transform.position - b.transform.position, sa = a.size, sb = b.size, ka = a.transform.localScale, kb = b.transform.localScale;
        return Math.Abs(d.x) * 2 < sa.x * ka.x + sb.x * kb.x && Math.Abs(d.y) * 2 < sa.y * ka.y + sb.y * kb.y && Math.Abs(d.z) * 2 < sa.z * ka.z + sb.z * kb.z;
    }

    static void Send(GameObject gameObject, string message, params object[] args)
    {
        foreach (var script in gameObject.components.OfType<MonoBehaviour>())
            if (objects.Contains(gameObject))
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}
