// Runs the example afresh for each test: the game's static state reset, a prefs file of the
// test's own, and the example's commands as a user types them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    // The game's static fields as they stood before any test ran.
    static readonly (FieldInfo, object)[] initial = typeof(GameManager).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, Copy(f.GetValue(null)))).ToArray();

    static object Copy(object value) => value is Array a ? a.Clone() : value;

    protected readonly StringWriter Log = new StringWriter();
    protected readonly string Prefs = Path.GetTempFileName();

    // Starts the game with these saved prefs lines and, unless told not to, waits for the menu.
    protected void Launch(string prefs = "", bool toMenu = true)
    {
        File.WriteAllText(Prefs, prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
        foreach (var (field, value) in initial) field.SetValue(null, Copy(value));
        Engine.Reset();
        Engine.Out = Log;
        Program.Start();
        if (toMenu) Run("wait 2.1");
    }

    protected static void Run(params string[] commands)
    {
        foreach (var c in commands) Program.Execute(c);
    }

    protected static GameObject Obj(string name) => Engine.Find(name);
    protected static string Text(string name) => Obj(name).GetComponent<Text>().text;
    protected static bool Visible(string name) => Obj(name) != null && Obj(name).GetComponent<SpriteRenderer>().color.a > 0;
    protected static string SpriteOf(string name) => Obj(name).GetComponent<SpriteRenderer>().sprite.name;
    protected static string Screens => string.Join(", ", Engine.Scenes);
    protected string SavedPrefs => File.ReadAllText(Prefs);

    // The answer card whose text is the value, or one whose text is not.
    protected static string Card(int value, bool right = true) =>
        "Answer" + Enumerable.Range(1, 4).First(i => (Text("AnswerText" + i) == value.ToString()) == right);

    public void Dispose()
    {
        Engine.Out = Console.Out;
        File.Delete(Prefs);
    }
}
