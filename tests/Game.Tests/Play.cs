using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start does: a scene, then commands; the screen is kept to read.</summary>
static class Play
{
    static StringWriter screen;

    /// <summary>The scripts' static fields as a new process has them, put back before each start.</summary>
    static readonly List<(FieldInfo field, object value)> fresh = new List<(FieldInfo, object)>();

    static Play()
    {
        foreach (Type type in typeof(GameManager).Assembly.GetTypes())
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly) fresh.Add((field, field.GetValue(null)));
    }

    public static void Start(string scene)
    {
        foreach ((FieldInfo field, object value) in fresh) field.SetValue(null, value);
        Time.timeScale = 1;
        Scenes.Register();
        screen = new StringWriter();
        Engine.Screen = screen;
        Engine.Log = TextWriter.Null;
        Engine.Start(scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    public static string Screen { get { return screen.ToString(); } }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>How many times a line holding the text was written since the given one.</summary>
    public static int Count(string text, string since = "")
    {
        string rest = since.Length == 0 ? Screen : Screen.Substring(Screen.LastIndexOf(since) + since.Length);
        return rest.Split(text).Length - 1;
    }

    /// <summary>The enemies in the scene, found by their tag.</summary>
    public static List<AttackButtons> Enemies()
    {
        List<GameObject> found = new List<GameObject>();
        for (GameObject go = GameObject.FindWithTag("Enemy"); go != null; go = GameObject.FindWithTag("Enemy"))
        {
            found.Add(go);
            go.tag = "Counted";
        }
        List<AttackButtons> enemies = new List<AttackButtons>();
        foreach (GameObject go in found)
        {
            go.tag = "Enemy";
            enemies.Add(go.GetComponent<AttackButtons>());
        }
        return enemies;
    }

    /// <summary>The enemy whose lane (0 sky, 1 ground, 2 underground) and side match, still alive.</summary>
    public static AttackButtons Enemy(int lane, bool left)
    {
        foreach (AttackButtons enemy in Enemies())
            if (Lane(enemy) == lane && enemy.transform.position.x < 0 == left && NextKey(enemy) != null) return enemy;
        return null;
    }

    public static int Lane(AttackButtons enemy)
    {
        float y = enemy.transform.position.y;
        return y > 6 ? 0 : y < -6 ? 2 : 1;
    }

    /// <summary>The key that the enemy's next prompt asks for: B, X or Y.</summary>
    public static string NextKey(AttackButtons enemy)
    {
        int next = enemy.checkDamagedNumber;
        if (next >= enemy.btn.Length || enemy.btn[next] == null) return null;
        return enemy.btn[next].name.Substring(0, 1).ToLowerInvariant();
    }

    /// <summary>Turns to the enemy's lane and side, as a player does, and presses its prompts.</summary>
    public static void Beat(AttackButtons enemy)
    {
        int lane = Lane(enemy);
        bool left = enemy.transform.position.x < 0;
        for (int tries = 0; tries < 600 && NextKey(enemy) != null; tries++)
        {
            if (PlayerController.planeType != lane) Do(PlayerController.planeType > lane ? "up" : "down");
            else if (Character.faceLeft != left) Do(left ? "left" : "right");
            else Do(NextKey(enemy));
        }
    }

    /// <summary>Beats whatever enemy comes, the boss's egg first, until done() holds or the seconds run out.</summary>
    public static void Fight(Func<bool> done, float seconds)
    {
        for (int frame = 0; frame < seconds * 60 && !done(); frame++)
        {
            List<AttackButtons> enemies = Enemies();
            AttackButtons target = enemies.Find(e => e.name == "BossAura(Clone)" && NextKey(e) != null) ?? enemies.Find(e => NextKey(e) != null);
            if (target != null) Beat(target);
            else Do("wait 0.02");
        }
    }
}
