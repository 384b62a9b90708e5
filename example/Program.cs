using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one level from commands on standard input, doing the host's part: frames, taps, contacts
/// and level loads. See README for the commands.
/// </summary>
public static class Program
{
    static GameObject shark;
    static string lastScene = "";

    public static void Main(string[] args)
    {
        shark = Level.Build(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
                continue;
            try
            {
                Run(w);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            if (Engine.requestedLevel is int)
            {
                lastScene = "" + Engine.requestedLevel;
                shark = Level.Build(GameManager.Instance.currentLevel);
                Console.WriteLine("loaded level " + GameManager.Instance.currentLevel);
            }
            else if (Engine.requestedLevel != null)
            {
                lastScene = "" + Engine.requestedLevel;
                Console.WriteLine("scene " + lastScene + " requested");
            }
            Engine.requestedLevel = null;
        }
    }

    static GameObject Named(string name)
    {
        GameObject o = Engine.Objects.LastOrDefault(x => x.name == name);
        if (o == null)
            throw new ArgumentException("no object " + name);
        return o;
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait":
                Level.Wait(float.Parse(w[1]));
                break;
            case "call":
                Named(w[1]).SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null);
                break;
            case "spawn":
                Level.Spawn(w[1], w[2]);
                break;
            case "touch":
                if (!Level.Contact(shark, "OnTriggerEnter", Named(w[1])))
                    Console.WriteLine("no contact");
                break;
            case "stay":
                GameObject other = Named(w[1]);
                Level.Wait(float.Parse(w[2]), () => Level.Contact(shark, "OnTriggerStay", other));
                break;
            case "pref":
                PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                break;
            case "show":
                Show(Named(w[1]));
                break;
            case "state":
                GameManager g = GameManager.Instance;
                Console.WriteLine(string.Join(" ", typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + f.GetValue(g))));
                Console.WriteLine("timeScale=" + Time.timeScale + " audioPaused=" + AudioListener.pause + " Survival=" + PlayerPrefs.GetInt("Survival")
                    + " Env=" + PlayerPrefs.GetInt("Env") + " trackcounter=" + PlayerPrefs.GetInt("trackcounter")
                    + " score=" + Named("Score").GetComponent<Text>().text + " scene=" + lastScene);
                break;
            default:
                Console.WriteLine("error: unknown command " + w[0]);
                break;
        }
    }

    static void Show(GameObject o)
    {
        Console.WriteLine(o.name + " active=" + o.activeInHierarchy + " position=" + o.transform.position + " scale=" + o.transform.localScale);
        foreach (Component c in o.GetComponents<Component>())
        {
            string state = c switch
            {
                Text t => "text=\"" + t.text + "\" color=" + t.color,
                Image i => "enabled=" + i.enabled + " fill=" + i.fillAmount + " color=" + i.color,
                Behaviour b when b is Button || b is Camera => "enabled=" + b.enabled,
                Rigidbody r => "velocity=" + r.velocity + " constraints=" + r.constraints + " gravity=" + r.useGravity,
                Animator a => string.Join(" ", new[] { "Attack", "SmallAttack", "Up", "Down", "Death" }.Select(n => n + "=" + a.GetBool(n))),
                SkinnedMeshRenderer s => "material=" + s.material.name,
                AudioSource s => "playing=" + s.isPlaying + (s.clip ? " clip=" + s.clip.name : ""),
                PlayerHealth h => "health=" + h.currentHealth + "/" + h.maxHealth,
                EnemyHealth h => "health=" + h.currentHealth,
                Collider k => "enabled=" + k.enabled + " trigger=" + k.isTrigger,
                BoatGenMen m => "isMenEnable=" + m.isMenEnable,
                _ => null
            };
            if (state != null)
                Console.WriteLine("  " + c.GetType().Name + " " + state);
        }
    }
}
