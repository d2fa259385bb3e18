using System;
using System.IO;
using System.Reflection;
using Billing;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, in a fresh persistentDataPath, and plays it through the
/// host's clicks and screen.
/// </summary>
public static class Play
{
    public static readonly string resources = Path.Combine(AppContext.BaseDirectory, "Resources");

    // Forgets the scene and every manager; a new persistentDataPath unless keepData.
    public static void Fresh(bool keepData = false)
    {
        Engine.Reset();
        foreach (Type t in typeof(DBMgr).Assembly.GetTypes())
        {
            FieldInfo f = t.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            if (f != null)
            {
                f.SetValue(null, null);
            }
        }
        GlobalDefine.mode = GameMode.RELEASE;
        Store.answerPaid = false;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.dataPath = AppContext.BaseDirectory;
        if (!keepData)
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
        }
    }

    public static void Start(bool keepData = false)
    {
        Fresh(keepData);
        Launch();
    }

    // What the host does: GameMgr as the first scene's object, then a frame.
    public static void Launch()
    {
        new GameObject("GameMgr").AddComponent<GameMgr>();
        Engine.Step(1f / 30);
    }

    public static void Click(params string[] names)
    {
        foreach (string name in names)
        {
            Assert.True(Program.Click(name), "nothing to click named " + name);
            Engine.Step(1f / 30);
        }
    }

    public static string Screen()
    {
        TextWriter stdout = Console.Out;
        StringWriter screen = new StringWriter();
        Console.SetOut(screen);
        Program.Print();
        Console.SetOut(stdout);
        return screen.ToString();
    }

    public static string SaveFile(string name)
    {
        return Path.Combine(Application.persistentDataPath, "savedata", name);
    }

    // A copy of the shipped Resources, changed by edit, that the next start loads.
    public static void EditData(Action<string> edit)
    {
        string copy = Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid());
        foreach (string file in Directory.GetFiles(resources, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(copy, "Resources", Path.GetRelativePath(resources, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        edit(Path.Combine(copy, "Resources"));
        Application.dataPath = copy;
    }

    public static void Replace(string file, string from, string to)
    {
        string text = File.ReadAllText(file);
        Assert.Contains(from, text);
        File.WriteAllText(file, text.Replace(from, to));
    }
}
