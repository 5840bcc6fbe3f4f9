// The start: does the host's part for the game's first screen. It builds the home screen the way
// its scene holds it, runs frames until the scripts ask for the next scene, and prints what they did.
// Usage: dotnet run --project start [PlayerPrefs file]; a second run uses the stored settings.
using System;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        Host.Reset(args.Length > 0 ? args[0] : "PlayerPrefs.json");
        Host.Levels.AddRange(new[] { "Accueil", "Menus" });
        string asked = null;
        Host.LevelLoader = (index, name) => asked ??= name;

        var fadeManager = new GameObject("_o_Fade_Manager_0");
        fadeManager.AddComponent<CrossFade_1>();
        fadeManager.AddComponent<ScreenWipe_V_Mic>();
        var music = new GameObject("camera_accueil") { tag = "MainCamera" };
        music.AddComponent<Camera>();
        music.AddComponent<AudioListener>();
        var source = music.AddComponent<AudioSource>();
        source.clip = Host.Clip("accueil", 60f);
        source.loop = true;
        source.Play();

        var bar = new GameObject("Barre_Defilante");
        bar.AddComponent<Barre_Defilante_1>().Nom_Scene_Suivante = "Menus";
        var logo = new GameObject("Logo");
        logo.AddComponent<Renderer>();
        logo.AddComponent<Fondu_Alpha_3>().Barre_Defilante_Objet = bar;
        var plane = new GameObject("Plane");
        plane.AddComponent<Renderer>();
        plane.AddComponent<Fondu_Accueil_1>().Suite_Logo = logo.transform;

        Host.Frame();
        Console.WriteLine($"settings: resolution {Screen.width}x{Screen.height}, windowed {!Screen.fullScreen}, " +
            $"quality {QualitySettings.names[QualitySettings.GetQualityLevel()]}, volume {AudioListener.volume}, vsync {QualitySettings.vSyncCount}");
        bool barDrawn = false;
        for (int frame = 1; asked == null && frame < 1000; frame++)
        {
            if (frame % 10 == 0)
                Console.WriteLine($"{Time.time:F1}s plane {plane.renderer.material.color}, logo alpha {logo.renderer.material.color.a:F2}");
            Host.Frame();
            if (!barDrawn && (barDrawn = Host.Drawn.Count > 0))
                Console.WriteLine($"{Time.time:F2}s bar drawn: {string.Join(", ", Host.Drawn)}");
        }
        Console.WriteLine(asked == null ? "no scene was asked for" : $"next scene asked for: {asked}");
        return asked == null ? 1 : 0;
    }
}
