/*
 * Gives every test a fresh temporary data folder through GAME_DATA_DIR and a language through
 * LANG, and sends console output into log. Dispose, which xUnit calls after each test, puts the
 * console back and deletes the folder. Tests call Start to load a scene, Do to run commands
 * through Host, and the lookup helpers to read objects. Parallel runs are switched off for the
 * assembly because environment variables, Console.Out and static fields such as
 * MainUIController.IsHint are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays in its own data folder and language, through the start's scenes and commands.</summary>
public abstract class GameTest : IDisposable
{
    readonly string dir = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// The runner's own writer, saved here so that Dispose can restore it.
    /// </summary>
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// Do passes Console.Out as it is at call time, which is this writer, so command output such as
    /// the logged sounds can be searched here.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        // IsHint is static, so a value set by an earlier test would otherwise carry over into this
        // one.
        MainUIController.IsHint = false;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // Deletes recursively, so everything the game saved during the test goes with the folder.
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// LANG is set again here because the scene picks up its language when it loads, and the
    /// constructor's value is only the default.
    /// </summary>
    protected static void Start(string scene, string lang = "en_US.UTF-8")
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        Host.Start(scene);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Host.Execute(c, Console.Out);
    }

    /// <summary>Lets a level's story run to its end, tapping Next as a player would.</summary>
    protected static void EndDialogue()
    {
        // The first wait lets the story open its dialogue. Each round then taps NextButton and
        // waits 1.1 seconds, until no active DialogueUI clone is left.
        Do("wait 1.3");
        while (GameObject.Find("DialogueUI(Clone)") != null) Do("DialogueUI(Clone) NextButton", "wait 1.1");
    }

    /// <summary>
    /// Active returns null when no active object has the name. Any falls back to every scene
    /// object, so it also finds inactive ones, and First throws when nothing matches.
    /// </summary>
    protected static GameObject Active(string name) => GameObject.Find(name);
    /// <summary>An object of the scene, the active one first.</summary>
    protected static GameObject Any(string name) => GameObject.Find(name) ?? Engine.Objects().First(g => g.name == name);
    protected static T Get<T>(string name) => Any(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static float Alpha(string name) => Get<Graphic>(name).color.a;
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static LevelManger.LevelDate Date(string name) => LevelManger.Instance.ReadXML(name);
    /// <summary>
    /// Stores one attribute of a level's entry through LevelManger.Instance. LevelEndTests uses it
    /// to set Skin03's CurrentLevel before the star panel opens.
    /// </summary>
    protected static void Write(string name, string attribute, string value) => LevelManger.Instance.WirteLevelXML(name, attribute, value);
}
