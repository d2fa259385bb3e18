// The host: it plays Unity's part and no more. It starts GameMgr as the first scene would, then
// reads typed lines: "click NAME" (as NGUI's camera would), "wait SECONDS" (steps the clock),
// "quit". After each line it steps a frame and prints the screen. The game's logs go to stderr.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            Application.persistentDataPath = args[0];
        }
        new GameObject("GameMgr").AddComponent<GameMgr>();
        Engine.Step(1f / 30);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Trim().Split(new char[] { ' ' }, 2);
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "click" && words.Length > 1)
            {
                if (!Click(words[1]))
                {
                    Console.WriteLine("nothing to click named " + words[1]);
                }
            }
            else if (words[0] == "wait" && words.Length > 1)
            {
                Engine.Step(float.Parse(words[1]));
            }
            else if (words[0].Length > 0)
            {
                Console.WriteLine("commands: click NAME, wait SECONDS, quit");
            }
            Engine.Step(1f / 30);
            Print();
        }
    }

    // The newest active object whose name, or path ending, is name and that has a
    // UIEventListener gets its onClick.
    public static bool Click(string name)
    {
        GameObject target = null;
        foreach (GameObject root in Engine.roots.ToArray())
        {
            Find(root.transform, "", name, ref target);
        }
        if (target == null)
        {
            return false;
        }
        UIEventListener listener = target.GetComponent<UIEventListener>();
        if (listener.onClick != null)
        {
            listener.onClick(target);
        }
        return true;
    }

    static void Find(Transform t, string path, string name, ref GameObject target)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        path += "/" + t.gameObject.name;
        if (path.EndsWith("/" + name) && t.GetComponent<UIEventListener>() != null
            && (target == null || t.gameObject.GetInstanceID() > target.GetInstanceID()))
        {
            target = t.gameObject;
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Find(t.GetChild(i), path, name, ref target);
        }
    }

    // The active objects indented by depth, with a label's text, a sprite's name and "<click>" on
    // what can be clicked.
    public static void Print()
    {
        Console.WriteLine("----");
        foreach (GameObject root in Engine.roots.ToArray())
        {
            Print(root.transform, 0);
        }
    }

    static void Print(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        string line = new string(' ', depth * 2) + t.gameObject.name;
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        if (label != null)
        {
            line += " \"" + (label.text ?? "").Replace("\n", "\\n") + "\"";
        }
        if (sprite != null)
        {
            line += " [" + sprite.spriteName + "]";
        }
        if (t.GetComponent<UIEventListener>() != null)
        {
            line += " <click>";
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i), depth + 1);
        }
    }
}
