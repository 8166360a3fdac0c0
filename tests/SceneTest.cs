using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from scene "Home" as the example builds it, cleared PlayerPrefs, no network
/// and a log of its own (Debug.Log and the activity's calls).
/// </summary>
public abstract class SceneTest
{
    protected StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(log);
        Environment.SetEnvironmentVariable("WWW_ROOT", null);
        PlayerPrefs.DeleteAll();
        Program.BuildHome();
    }

    // A button press, or the activity's answer, as the engine hands it to the object.
    protected static void Send(string name, string method, object value = null)
    {
        GameObject.Find(name).SendMessage(method, value);
    }

    protected static Transform At(string path)
    {
        return Program.Find(path).transform;
    }

    protected static bool Shown(string path)
    {
        return Program.Find(path).activeSelf;
    }

    protected static string TextOf(string path)
    {
        return Program.Find(path).GetComponent<Text>().text;
    }

    protected static int Coins
    {
        get { return PlayerPrefs.GetInt("Coin"); }
    }
}
