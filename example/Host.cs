/*
 * Drives the game from text commands. Start must run first: it points persistent data at a folder,
 * puts the three scene builders into engine slots 0 to 2, registers the Resources assets and loads
 * slot 0. Execute then splits each line into words and either handles a built-in word itself or
 * hands the words to Call. Call finds a component type by name, picks a public instance method by
 * argument count, turns each word into a parameter value with Convert and invokes the method. The
 * list of component types is gathered once, when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's commands: a typed `Type.Method [args]` calls that public method on the first active
/// component of that type, as a button's OnClick does; `wait N` runs N seconds of frames; `show` prints
/// every active Text; `pause`, `resume`, `quit` and `load N` do what the player's device does.
/// </summary>
public static class Host
{
    /// <summary>
    /// Holds every Component subclass from the three assemblies. If two of them are the same
    /// assembly, its types appear twice, but Call's FirstOrDefault takes the first match, so the
    /// repeat changes no lookup.
    /// </summary>
    static readonly Type[] componentTypes = new[] { typeof(GameController).Assembly, typeof(Host).Assembly, typeof(Component).Assembly }
        .SelectMany(a => a.GetTypes())
        .Where(t => typeof(Component).IsAssignableFrom(t))
        .ToArray();

    /// <summary>
    /// Lays out the scenes and the resources, then loads scene 0.
    /// </summary>
    public static void Start(string persistentDataPath = null)
    {
        // A null argument keeps the current persistent data path.
        if (persistentDataPath != null)
        {
            Application.persistentDataPath = persistentDataPath;
        }
        // CreateDirectory does nothing when the folder already exists, so starting twice with the
        // same path does not fail.
        Directory.CreateDirectory(Application.persistentDataPath);
        Engine.Scenes[0] = Scenes.Splash;
        Engine.Scenes[1] = Scenes.MainScene;
        Engine.Scenes[2] = Scenes.Demos;
        // The assets are registered before scene 0 loads, so they are in place before any scene
        // script looks them up.
        Engine.Build(Scenes.Resources);
        Engine.LoadScene(0);
    }

    /// <summary>
    /// Runs one command; false once the player quits.
    /// </summary>
    public static bool Execute(string line)
    {
        // A quoted run stays one word and loses its quotes: a.b "x y" 3 gives a.b, x y and 3. Trim
        // also strips stray quote marks from the ends of unquoted words.
        string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        // Blank lines and lines starting with # run nothing but still return true, so reading goes
        // on.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        switch (words[0])
        {
            case "wait":
                // The seconds are parsed with the invariant culture, so 0.5 means half a second
                // whatever the machine's locale. A second word is required.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return true;
            case "show":
                // Only root objects start a walk, and Show recurses into their children.
                foreach (var go in Engine.Objects.Where(o => o.transform.parent == null))
                {
                    Show(go, go.name);
                }
                return true;
            case "pause":
            case "resume":
                // Both words send the same message, with true for pause and false for resume.
                Engine.Broadcast("OnApplicationPause", words[0] == "pause");
                return true;
            case "quit":
                Engine.Broadcast("OnApplicationQuit");
                // Returning false is what tells the caller to stop reading commands.
                return false;
            case "load":
                Engine.LoadScene(int.Parse(words[1]));
                return true;
        }
        // Any word that is not built in is taken as Type.Method, and the remaining words become
        // its arguments.
        Call(words[0], words.Skip(1).ToArray());
        return true;
    }

    /// <summary>
    /// An inactive object ends the walk for its whole subtree. Each enabled Text prints as its
    /// slash path followed by its text, with newlines turned into spaces so each Text takes one
    /// console line.
    /// </summary>
    static void Show(GameObject go, string path)
    {
        if (!go.activeInHierarchy)
        {
            return;
        }
        var text = go.GetComponent<Text>();
        if (text != null && text.enabled)
        {
            Console.WriteLine(path + ": " + text.text.Replace("\n", " "));
        }
        foreach (Transform child in go.transform)
        {
            Show(child.gameObject, path + "/" + child.name);
        }
    }

    static void Call(string command, string[] args)
    {
        // Splitting at the last dot lets a namespaced name work: a.b.c gives type a.b, matched
        // through FullName, and method c. With no dot, dot is -1, so the type name and the method
        // name are both the whole word.
        int dot = command.LastIndexOf('.');
        string typeName = dot > 0 ? command.Substring(0, dot) : command;
        string methodName = command.Substring(dot + 1);
        Type type = componentTypes.FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
        // FindObjectOfType finds only an active instance, so components on hidden panels cannot be
        // called.
        UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        // Overloads are told apart only by argument count. The first method in reflection order
        // with that count wins.
        MethodInfo method = type?.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
        if (target == null || method == null)
        {
            Console.WriteLine("No active " + typeName + " with a public " + methodName + " of " + args.Length + " arguments");
            return;
        }
        try
        {
            // A malformed argument throws inside Convert, outside Invoke. That exception is not a
            // TargetInvocationException, so it passes out of Execute.
            object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            object result = method.Invoke(target, values);
            if (method.ReturnType != typeof(void))
            {
                // Printing the result of a non-void method that returns null writes an empty line.
                Console.WriteLine(result);
            }
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the invoked method arrives wrapped, so the inner one is
            // the exception that gets logged.
            Engine.LogException(e.InnerException);
        }
    }

    /// <summary>
    /// Vector3 arguments are written x,y,z, for example 1,2.5,0. Enums are parsed from a member
    /// name or a number. Every other type goes through ChangeType with the invariant culture.
    /// </summary>
    static object Convert(string value, Type type)
    {
        if (type == typeof(Vector3))
        {
            float[] xyz = value.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        return type.IsEnum ? Enum.Parse(type, value) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
