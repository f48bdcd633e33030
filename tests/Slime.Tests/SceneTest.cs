using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// the game keeps singletons and PlayerPrefs in statics
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts on an empty scene with no prefs, on an English device, with what is printed kept
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter m_console = Console.Out;

    protected SceneTest()
    {
        // Singletons and prefs are static and survive between tests, so both are cleared before
        // each one.
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        // Five levels up from the test build output to the game's Resources folder.
        Resources.Folder = Path.Combine(AppContext.BaseDirectory, "../../../../../src/Slime/Assets/Resources");
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        // Printed output goes to Output until Dispose restores the console.
        Console.SetOut(Output);
    }

    public void Dispose() => Console.SetOut(m_console);

    // the example's scene, after its first frame
    protected static void StartGame(bool guoNei = false)
    {
        // Cleared again so a test that already touched the scene gets a fresh one. The single
        // frame runs the Start handlers.
        Engine.Clear();
        Program.BuildScene(guoNei);
        Engine.Frame();
    }

    // an object of the example's scene by its path
    protected static GameObject Obj(string path)
    {
        string[] names = path.Split('/');
        // A missing root or child ends in a NullReferenceException rather than a null result.
        var found = Program.Roots.Find(root => root.name == names[0]).transform;
        foreach (var name in names.Skip(1)) found = found.Find(name);
        return found.gameObject;
    }
}
