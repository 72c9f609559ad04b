// An example host standing in for Unity's scenes and player loop.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Name of the loaded scene. Frame uses it to decide which words count as buttons and whether
    /// to print the game state, and prints it every frame.
    /// </summary>
    public static string scene;
    public static player Player;
    public static DeathMenu Menu;

    public static void Main()
    {
        Load("Main Menu");
        string line;
        // The loop stops once a QuitGame handler sets Application.quit, or when standard input
        // runs out.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Frame(line);
        }
    }

    public static void Load(string name)
    {
        // Clearing live means the previous scene's objects get no more messages. Clearing asked
        // stops Frame from loading the same scene again.
        GameObject.live.Clear();
        SceneManager.asked = null;
        scene = name;
        if (name == "Main Menu")
        {
            New().AddComponent<MainMenu>();
            return;
        }
        New("ground");
        var go = New("Player");
        var p = Player = go.AddComponent<player>();
        p.rb = go.AddComponent<Rigidbody2D>();
        // Built with new rather than New, so the can stays out of GameObject.live and gets no
        // messages. Only copies made by Instantiate join the live list.
        var can = new GameObject { tag = "side" };
        can.AddComponent<trashcan>().rb = can.AddComponent<Rigidbody2D>();
        // All five entries are the same can object.
        p.objects = new[] { can, can, can, can, can };
        p.treat = new GameObject { tag = "treat" };
        p.treat.AddComponent<treats>().rb = p.treat.AddComponent<Rigidbody2D>();
        p.health = p.numOfHearts = 3;
        p.hearts = new Image[] { new(), new(), new() };
        p.FullHeart = new();
        p.EmptyHeart = new();
        p.DeathMenu = New(active: false);
        p.scoreText = new();
        p.scoreText2 = new();
        p.heartsUI = New();
        Menu = New().AddComponent<DeathMenu>();
        Menu.PauseMenu = New(active: false);
        Menu.heartsUI = p.heartsUI;
    }

    public static void Frame(string line)
    {
        // A key counts as pressed only during a frame whose whole line is "space". Any other line
        // clears it.
        Input.keyDown = line == "space" ? KeyCode.Space : KeyCode.None;
        var words = line.Split(' ');
        // Button words depend on the scene. For example, "pause" in the Main Menu maps to null and
        // falls through to the tag checks below.
        var button = scene == "Game"
            ? line switch { "pause" => "Pause", "resume" => "Resume", "restart" => "Restart", "menu" => "QuitGame", _ => null }
            : line switch { "play" => "PlayGame", "quit" => "QuitGame", _ => null };
        if (button != null)
        {
            // Every live object's behaviours get the message; a behaviour without that method
            // ignores it.
            GameObject.live.ForEach(o => Send(o, button));
        }
        else if (words is ["offscreen", var tag])
        {
            Send(Find(tag), "OnBecameInvisible");
        }
        else if (words is [var tagA, var tagB] && Find(tagA) is GameObject a && Find(tagB) is GameObject b)
        {
            foreach (var (x, y) in new[] { (a, b), (b, a) })
            {
                Send(x, "OnTriggerEnter2D", new Collider2D { gameObject = y });
                Send(x, "OnCollisionEnter2D", new Collision2D { gameObject = y });
            }
        }
        // A scene change asked for by a button is applied before updates, so the new scene's
        // objects get this frame's FixedUpdate and Update.
        if (SceneManager.asked != null)
        {
            Load(SceneManager.asked);
        }
        // ToArray takes a snapshot, so objects spawned during this pass wait for the next frame.
        // Because Where runs lazily, an object destroyed earlier in the same pass is skipped.
        foreach (var o in GameObject.live.ToArray().Where(o => !o.destroyed))
        {
            // While paused (timeScale 0), only Update runs.
            if (Time.timeScale > 0)
            {
                Send(o, "FixedUpdate");
            }
            Send(o, "Update");
        }
        // At scale 1, three frames bring time from 0 to 1.5.
        Time.time += 0.5f * Time.timeScale;
        Console.WriteLine(scene);
        if (scene == "Game")
        {
            var p = Player;
            var hearts = p.hearts.Select(h => !h.enabled ? "hidden" : h.sprite == p.FullHeart ? "full" : "empty");
            Console.WriteLine($"time {Time.time} health {p.health} hearts {string.Join(" ", hearts)} score {p.scoreText.text} {p.scoreText2.text} velocity {Velocity(p.gameObject)}");
            Console.WriteLine($"death menu {p.DeathMenu.activeSelf} pause menu {Menu.PauseMenu.activeSelf} hearts UI {p.heartsUI.activeSelf}");
            foreach (var o in GameObject.live.Where(o => !o.destroyed && o.tag is "side" or "treat"))
            {
                Console.WriteLine($"  {o.tag} at ({o.transform.position.x:0.##}, {o.transform.position.y:0.##}) velocity {Velocity(o)}");
            }
        }
    }

    /// <summary>
    /// Returns the first live object with this tag that is not destroyed, or null.
    /// </summary>
    public static GameObject Find(string tag) => GameObject.live.Find(o => !o.destroyed && o.tag == tag);

    /// <summary>
    /// A null object, such as a failed Find, sends nothing.
    /// </summary>
    static void Send(GameObject o, string methodName, object value = null) => o?.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.SendMessage(methodName, value));

    static GameObject New(string tag = "Untagged", bool active = true)
    {
        var o = new GameObject { tag = tag, activeSelf = active };
        GameObject.live.Add(o);
        return o;
    }

    /// <summary>
    /// First needs a Rigidbody2D on the object. The player and the copies of the can and treat each
    /// carry one.
    /// </summary>
    static string Velocity(GameObject o) => o.components.OfType<Rigidbody2D>().Select(r => $"({r.velocity.x}, {r.velocity.y})").First();
}
