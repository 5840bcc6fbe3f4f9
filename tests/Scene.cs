// Test helpers: each test starts on an empty scene with a fresh PlayerPrefs file, and builds its
// objects as a scene would hold them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Build
{
    // An object with its components, as the scene holds it.
    public static GameObject Make(string name, params Type[] components)
    {
        var g = new GameObject(name);
        foreach (var t in components) g.AddComponent(t);
        return g;
    }
}

public abstract class SceneTest : IDisposable
{
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), $"prefs-{Guid.NewGuid():N}.json");

    protected SceneTest() => Host.Reset(PrefsFile);

    public void Dispose() => File.Delete(PrefsFile);

    // Starts the program again: an empty scene over the same PlayerPrefs file.
    protected void Restart() => Host.Reset(PrefsFile);

    protected static GameObject Make(string name, params Type[] components) => Build.Make(name, components);

    protected static T Add<T>(string name) where T : Component => Make(name, typeof(T)).GetComponent<T>();

    protected static AudioSource Music(string name, float seconds)
    {
        var source = Add<AudioSource>(name);
        source.clip = Host.Clip(name, seconds);
        source.Play();
        return source;
    }

    protected static ZDatabase Store => ZDatabase.instance;

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 1E-3f) =>
        Xunit.Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");

    protected static bool Drew(string text) => Host.Drawn.Any(d => d.text == text);
}
