// The home screen (Fondu_Accueil_1, Fondu_Alpha_3, Barre_Defilante_1, Generique_1, CrossFade_1).
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HomeScreenTests : SceneTest
{
    /// <summary>
    /// The plane, logo and bar are set by BuildHome, and RunUntilNextScene polls them each frame to
    /// tell which stage of the home screen has been reached.
    /// </summary>
    GameObject plane, logo, bar;
    AudioSource music;
    /// <summary>
    /// Stage markers go here in the order they are first seen, and the replaced level loader
    /// appends "scene" to the same list. One list therefore holds the full sequence that the tests
    /// compare.
    /// </summary>
    readonly List<string> order = new List<string>();
    /// <summary>
    /// This holds the first scene name the loader receives. The ??= keeps any later request from
    /// overwriting it, and a non-null value ends the loop in RunUntilNextScene.
    /// </summary>
    string asked;

    /// <summary>
    /// Wires the chain: the plane's Suite_Logo points at the logo, the logo points at the bar and
    /// the optional credits, and the bar names "Menus" as the next scene. Each reference is set to
    /// an object that already exists. A null credits leaves the logo's Generique_Objet empty.
    /// </summary>
    void BuildHome(bool fadeOutMusic = false, GameObject credits = null)
    {
        Host.Levels.AddRange(new[] { "Accueil", "Menus" });
        // The host's loader is replaced, so a scene request is recorded rather than loaded.
        Host.LevelLoader = (index, name) => { asked ??= name; order.Add("scene"); };
        Make("_o_Fade_Manager_0", typeof(CrossFade_1), typeof(ScreenWipe_V_Mic));
        // The 60-second clip loops, so the "music stopped" marker can appear only if a fade-out
        // stops it.
        music = Music("camera_accueil", 60f);
        music.loop = true;
        bar = Make("Barre", typeof(Barre_Defilante_1));
        var barScript = bar.GetComponent<Barre_Defilante_1>();
        barScript.Nom_Scene_Suivante = "Menus";
        barScript.Lancer_FadeOut_Musique = fadeOutMusic;
        logo = Make("Logo", typeof(Renderer), typeof(Fondu_Alpha_3));
        logo.GetComponent<Fondu_Alpha_3>().Barre_Defilante_Objet = bar;
        logo.GetComponent<Fondu_Alpha_3>().Generique_Objet = credits;
        plane = Make("Plane", typeof(Renderer), typeof(Fondu_Accueil_1));
        plane.GetComponent<Fondu_Accueil_1>().Suite_Logo = logo.transform;
    }

    /// <summary>
    /// Steps in 0.02-second frames, so the default 6 seconds gives at most 300 frames, and stops
    /// early once a scene is asked for. Each marker is added only once, on the first frame its
    /// condition holds.
    /// </summary>
    void RunUntilNextScene(float seconds = 6f)
    {
        for (float t = 0; t < seconds && asked == null; t += 0.02f)
        {
            Host.Frame();
            if (plane.renderer.material.color == Color.grey && !order.Contains("plane")) order.Add("plane");
            if (logo.renderer.material.color.a >= 1f && !order.Contains("logo")) order.Add("logo");
            // The bar stage is marked when the host reports exactly two drawn items.
            if (Host.Drawn.Count == 2 && !order.Contains("bar")) order.Add("bar");
            if (!music.isPlaying && !order.Contains("music stopped")) order.Add("music stopped");
        }
    }

    [Fact]
    public void FirstRunStoresDefaultsAndAppliesThem_ThenFadesPlaneLogoBarAndAsksForTheNextScene()
    {
        // The store is empty here, so the first frame has to write both the default (ZD_DEF_) and
        // the current (ZD_SET_) entries and apply them.
        BuildHome();
        Host.Frame();
        Assert.Equal("Defaut", Store.ReadEncString("ZD_DEF_NomSetting"));
        Assert.Equal("Defaut", Store.ReadEncString("ZD_SET_NomSetting"));
        Assert.Equal(3, Store.ReadEncInt("ZD_DEF_GraphicIndex", -1)); // "Good"
        Assert.Equal(1, Store.ReadEncInt("ZD_SET_ScreenIndex", -1));  // "800x600"
        // Index 1 gives 800x600, and the default is full screen.
        Assert.Equal((800, 600, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(1f, AudioListener.volume);
        // The plane starts black and fades to grey, which is the "plane" marker.
        Assert.Equal(Color.black, plane.renderer.material.color);

        RunUntilNextScene();
        // There is no "music stopped" marker here because, without a fade-out, the looping music
        // keeps playing.
        Assert.Equal(new[] { "plane", "logo", "bar", "scene" }, order);
        Assert.Equal("Menus", asked);
    }

    [Fact]
    public void LaterRunKeepsTheStoredSettings()
    {
        BuildHome();
        Host.Frame();
        // These writes stand in for changed settings. After Restart, the first frame must apply
        // them instead of the defaults.
        Store.WriteEnc("ZD_SET_ListenerVolume", 0.25f);
        Store.WriteEnc("ZD_SET_GraphicIndex", 5);
        Store.WriteEnc("ZD_SET_ScreenIndex", 4);
        Store.WriteEnc("ZD_SET_ScreenWindowed", true);
        Store.WriteEnc("ZD_SET_VertSync", 2);

        Restart();
        BuildHome();
        Host.Frame();
        Assert.Equal((1920, 1080, false), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal((5, 0.25f, 2), (QualitySettings.GetQualityLevel(), AudioListener.volume, QualitySettings.vSyncCount));
        // The default entry keeps index 1 even though the current one was changed to 4.
        Assert.Equal(1, Store.ReadEncInt("ZD_DEF_ScreenIndex", -1));
    }

    [Fact]
    public void StoredResolutionPastTheListIsClampedAndWrittenBack()
    {
        // The store is seeded before the build with a non-default setting name and index 9. Index
        // 9 is past the list, so the test expects it clamped to 4, the last entry (1920x1080), and
        // stored back.
        Store.WriteEnc("ZD_SET_NomSetting", "Mine");
        Store.WriteEnc("ZD_SET_ScreenIndex", 9);
        BuildHome();
        Host.Frame();
        Assert.Equal(4, Store.ReadEncInt("ZD_SET_ScreenIndex", -1));
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
    }

    [Fact]
    public void MusicFadeOutStopsTheMusicBeforeTheNextSceneIsAskedFor()
    {
        BuildHome(fadeOutMusic: true);
        RunUntilNextScene();
        // The fade-out has to finish, with the volume at 0, before the next scene is requested.
        Assert.Equal(new[] { "plane", "logo", "bar", "music stopped", "scene" }, order);
        Assert.Equal(0f, music.volume);
    }

    [Fact]
    public void WithCreditsTheLogoHandsOverToTheCreditsMusicInsteadOfTheBar()
    {
        // The credits object is made first so that BuildHome can hand it to the logo. Its 3-second
        // clip ends inside the 4-second run.
        var credits = Make("Generique", typeof(Generique_1));
        credits.GetComponent<Generique_1>().Generique_Source = Music("generique", 3f);
        BuildHome(credits: credits);
        RunUntilNextScene(4f);
        Assert.Contains("logo", order);
        Assert.DoesNotContain("bar", order);
        // Within 4 seconds, no scene is requested and the credits music has stopped.
        Assert.Null(asked);
        Assert.False(credits.GetComponent<Generique_1>().Generique_IsPlaying);
    }
}
