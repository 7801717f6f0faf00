using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part: loads "Level 1", then runs the player's actions, one a line:
/// step N, mouse X Y, click X Y, touch A B, leave A B, call OBJECT METHOD [ARG], show [OBJECT], quit.
/// </summary>
public static class Game
{
    static readonly HashSet<GameObject> hovered = new HashSet<GameObject>();
    static readonly List<(GameObject a, GameObject b)> touching = new List<(GameObject, GameObject)>();

    public static void Main()
    {
        Begin();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null && Run(line)) { }
    }

    public static void Begin()
    {
        Engine.buildScene = Level.Build;
        hovered.Clear();
        touching.Clear();
        SceneManager.LoadScene("Level 1");
        Engine.EndOfFrame();
    }

    /// <summary>Runs one line; false when it asks to quit. A line that can't be run gets a one-line answer.</summary>
    public static bool Run(string line)
    {
        var words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: break;
                case "step": for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--) Step(); break;
                case "mouse": Pointer(Number(words[1]), Number(words[2])); break;
                case "click": Click(Number(words[1]), Number(words[2])); break;
                case "touch": Contact(Find(words[1]), Find(words[2]), "Enter"); break;
                case "leave": Contact(Find(words[1]), Find(words[2]), "Exit"); break;
                case "call": Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null); break;
                case "show": Show(words.Length > 1 ? string.Join(" ", words.Skip(1)) : null); break;
                case "quit": return false;
                default: Console.WriteLine($"unknown action '{words[0]}': step N, mouse X Y, click X Y, touch A B, leave A B, call OBJECT METHOD [ARG], show [OBJECT], quit"); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine($"can't read '{line}'");
        }
        catch (Exception e)
        {
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
        }
        return true;
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException($"no object '{name}'");

    /// <summary>A frame, with the trigger contacts that last reported to the scripts first.</summary>
    static void Step()
    {
        touching.RemoveAll(t => !t.a || !t.b);
        foreach (var (a, b) in touching.ToList()) Contact(a, b, "Stay");
        Engine.Step();
    }

    static GameObject[] Under(float x, float y)
    {
        var world = Camera.main.ScreenToWorldPoint(new Vector3(x, y));
        return Physics2D.OverlapCircleAll(world, 0).Select(c => c.gameObject).Distinct().ToArray();
    }

    /// <summary>Moves the pointer: objects under it get OnMouseOver, those it left OnMouseExit.</summary>
    static GameObject[] Pointer(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y);
        var under = Under(x, y);
        foreach (var o in hovered.Except(under).ToList()) o.SendMessage("OnMouseExit");
        hovered.Clear();
        foreach (var o in under) { hovered.Add(o); o.SendMessage("OnMouseOver"); }
        return under;
    }

    /// <summary>A press for the next frame, and a click to the first click handler under the pointer.</summary>
    static void Click(float x, float y)
    {
        var under = Pointer(x, y);
        Input.down.Add(0);
        under.Select(o => o.GetComponent<IPointerClickHandler>()).FirstOrDefault(h => h != null)
            ?.OnPointerClick(new PointerEventData());
    }

    /// <summary>Trigger messages when either is a trigger, else collision messages, to both objects.</summary>
    static void Contact(GameObject a, GameObject b, string phase)
    {
        Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
        if (colliderA.isTrigger || colliderB.isTrigger)
        {
            if (phase == "Enter") touching.Add((a, b));
            if (phase == "Exit") touching.Remove((a, b));
            a.SendMessage("OnTrigger" + phase + "2D", colliderB);
            b.SendMessage("OnTrigger" + phase + "2D", colliderA);
        }
        else
        {
            a.SendMessage("OnCollision" + phase + "2D", new Collision2D { collider = colliderB });
            b.SendMessage("OnCollision" + phase + "2D", new Collision2D { collider = colliderA });
        }
    }

    /// <summary>The screen's stand-in: where things are and what they show.</summary>
    static void Show(string name)
    {
        if (name == null)
            Console.WriteLine($"level '{SceneManager.GetActiveScene().name}', cursor visible {Cursor.visible}, image {(Cursor.texture ? Cursor.texture.name : "standard")}");
        foreach (var o in name == null ? Engine.objects.ToArray() : new[] { Find(name) })
        {
            var text = $"{o.name} at {o.transform.position} scale {o.transform.localScale} layer {LayerMask.LayerToName(o.layer)}";
            foreach (var c in o.GetComponents<Component>())
            {
                text += c switch
                {
                    Rigidbody2D r => $", velocity {r.velocity}",
                    Animator a => $", state {a.state ?? "none"} speed {a.speed} [{string.Join(", ", a.parameters.Select(p => $"{p.Key}={p.Value}"))}]",
                    SpriteRenderer r => $", color {r.color}",
                    _ => "",
                };
                if (c is Behaviour { enabled: false }) text += $", {c.GetType().Name} off";
            }
            Console.WriteLine(text);
        }
    }
}
