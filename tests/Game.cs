using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using ClickerCore;
using ClickerCore.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the example, run on typed commands as a player runs it. Each start loads the game in
/// a load context of its own, so the game's statics begin fresh, as in a new process.
/// </summary>
public sealed class Game
{
    static readonly string[] own = { "Example", "ZombieCity", "Stubs", "Newtonsoft.Json", "System.Runtime.Serialization.Formatters" };

    readonly AssemblyLoadContext context = new Context();
    readonly Type host;

    public Game(string persistentDataPath)
    {
        host = context.LoadFromAssemblyName(new AssemblyName("Example")).GetType("Host");
        Console(() => host.GetMethod("Start").Invoke(null, new object[] { persistentDataPath }));
    }

    /// <summary>
    /// Starts on a save with this gold and the buildings as the change leaves them, and lets the main
    /// scene start.
    /// </summary>
    public static Game Start(SaveFolder save, long gold, Action<List<Building>> change = null)
    {
        save.Seed(() =>
        {
            StorageHelper.SaveGold(new Gold(gold));
            List<Building> buildings = StorageHelper.CreateBuildings();
            change?.Invoke(buildings);
            StorageHelper.SaveBuildings(buildings);
        });
        var game = new Game(save.Path);
        game.Run("wait 1");
        return game;
    }

    /// <summary>
    /// Runs the commands and returns what the game printed.
    /// </summary>
    public string Run(params string[] commands)
    {
        return Console(() =>
        {
            foreach (string command in commands)
            {
                host.GetMethod("Execute").Invoke(null, new object[] { command });
            }
        });
    }

    /// <summary>
    /// A type of the game or of its stand-ins, as this start loaded it.
    /// </summary>
    public Type Type(string fullName)
    {
        return context.Assemblies.Select(a => a.GetType(fullName)).First(t => t != null);
    }

    /// <summary>
    /// The first component of that type on the object at that path of the scene.
    /// </summary>
    public dynamic Component(string path, string typeName)
    {
        object found = ((IEnumerable<object>)Type("UnityEngine.Engine").GetProperty("Objects").GetValue(null))
            .First(o => PathOf(o) == path);
        return found.GetType().GetMethod("GetComponent", System.Type.EmptyTypes).MakeGenericMethod(Type(typeName)).Invoke(found, null);
    }

    static string PathOf(dynamic gameObject)
    {
        dynamic parent = gameObject.transform.parent;
        return parent == null ? (string)gameObject.name : PathOf(parent.gameObject) + "/" + gameObject.name;
    }

    string Console(Action action)
    {
        var output = new StringWriter();
        TextWriter before = System.Console.Out;
        System.Console.SetOut(output);
        try
        {
            using (context.EnterContextualReflection())
            {
                action();
            }
        }
        finally
        {
            System.Console.SetOut(before);
        }
        return output.ToString();
    }

    sealed class Context : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return own.Contains(name.Name) && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
        }
    }
}

/// <summary>
/// A persistentDataPath of a test's own, removed afterwards.
/// </summary>
public sealed class SaveFolder : IDisposable
{
    public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "zombie-city-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Writes to this folder with the game's own code, before a start.
    /// </summary>
    public void Seed(Action save)
    {
        Directory.CreateDirectory(Path);
        UnityEngine.Application.persistentDataPath = Path;
        save();
    }

    /// <summary>
    /// Writes the PlayerPrefs file that a start reads, as JSON.
    /// </summary>
    public void Prefs(string json)
    {
        Directory.CreateDirectory(Path);
        File.WriteAllText(System.IO.Path.Combine(Path, "playerprefs.json"), json);
    }

    public void Dispose()
    {
        if (Directory.Exists(Path))
        {
            Directory.Delete(Path, true);
        }
    }
}
