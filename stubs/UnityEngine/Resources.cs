// Stand-in for Unity's Resources: reads under Application.dataPath + "/Resources". A TextAsset
// comes from path.json or path.txt, an AudioClip from any file path.*, a GameObject from the view
// file path.prefab, the stand-in's form of a prefab: one GameObject a line, two spaces of indent a
// level, "Name: Component Type.field=value ..."; a line with no colon is a bare GameObject.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(file);
            if (typeof(T) == typeof(TextAsset))
            {
                foreach (string ext in new string[] { ".json", ".txt" })
                {
                    if (File.Exists(file + ext))
                    {
                        return new TextAsset(File.ReadAllText(file + ext)) as T;
                    }
                }
            }
            else if (typeof(T) == typeof(GameObject) && File.Exists(file + ".prefab"))
            {
                return LoadView(File.ReadAllLines(file + ".prefab")) as T;
            }
            else if (typeof(T) == typeof(AudioClip) && Directory.Exists(dir)
                && Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Length > 0)
            {
                return new AudioClip { name = Path.GetFileName(file) } as T;
            }
            return null;
        }

        static GameObject LoadView(string[] lines)
        {
            List<GameObject> levels = new List<GameObject>();
            foreach (string line in lines)
            {
                string text = line.Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                int depth = (line.Length - line.TrimStart().Length) / 2;
                int colon = text.IndexOf(':');
                GameObject go = new GameObject(colon < 0 ? text : text.Substring(0, colon));
                if (depth > 0)
                {
                    go.transform.parent = levels[depth - 1].transform;
                }
                levels.RemoveRange(depth, levels.Count - depth);
                levels.Add(go);
                if (colon < 0)
                {
                    continue;
                }
                foreach (string word in text.Substring(colon + 1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int dot = word.IndexOf('.');
                    if (dot < 0)
                    {
                        go.AddComponent(TypeOf(word));
                        continue;
                    }
                    object component = go.components.Find(c => c.GetType() == TypeOf(word.Substring(0, dot)));
                    int eq = word.IndexOf('=');
                    System.Reflection.FieldInfo field = component.GetType().GetField(word.Substring(dot + 1, eq - dot - 1));
                    field.SetValue(component, Convert.ChangeType(word.Substring(eq + 1), field.FieldType));
                }
            }
            // A prefab is an asset, not a part of the scene.
            Engine.roots.Remove(levels[0]);
            return levels[0];
        }

        static Type TypeOf(string name)
        {
            return Type.GetType(name) ?? Type.GetType("UnityEngine." + name);
        }
    }
}
