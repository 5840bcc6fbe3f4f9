// Fades, scrolling credits and camera cross-fades.
using System.Linq;
using UnityEngine;
using Xunit;

public class FadeTests : SceneTest
{
    /// <summary>
    /// Reads the alpha of the renderer's material colour, the value each fade drives.
    /// </summary>
    static float Alpha(Component c) => c.renderer.material.color.a;

    /// <summary>
    /// Vitesse 2 gives a full fade in 1 / 2 = 0.5 s. Alpha is near 0 after the first frame, about
    /// 0.5 after 0.24 s and 1 after 0.54 s, with Lancer cleared once done.
    /// </summary>
    [Fact]
    public void FonduAlpha1FadesInOverOneOverVitesseSeconds()
    {
        var fade = Make("Plan", typeof(Renderer), typeof(Fondu_Alpha_1)).GetComponent<Fondu_Alpha_1>();
        fade.Vitesse = 2f;
        Host.Frame();
        Assert.InRange(Alpha(fade), 0f, 0.05f);
        Host.Run(0.24f);
        Assert.InRange(Alpha(fade), 0.45f, 0.55f);
        Host.Run(0.3f);
        Assert.Equal(1f, Alpha(fade));
        Assert.False(fade.Lancer);
    }

    /// <summary>
    /// With Clignote and Vitesse left at its default, alpha is near 1 after 1 s and back near 0
    /// after 2 s, and Lancer stays set.
    /// </summary>
    [Fact]
    public void FonduAlpha1BlinksWithoutEverStopping()
    {
        var fade = Make("Plan", typeof(Renderer), typeof(Fondu_Alpha_1)).GetComponent<Fondu_Alpha_1>();
        fade.Clignote = true;
        Host.Run(1f);
        Assert.InRange(Alpha(fade), 0.95f, 1f);
        Host.Run(1f);
        Assert.InRange(Alpha(fade), 0f, 0.05f);
        Assert.True(fade.Lancer);
    }

    /// <summary>
    /// Levels A and Suite make Suite index 1. The loader is not asked at 0.9 s, but by 1.1 s alpha
    /// reaches 1 and "1 Suite" is asked.
    /// </summary>
    [Fact]
    public void FonduAlpha2FadesInThenAsksForTheNextLevel()
    {
        string asked = null;
        Host.Levels.AddRange(new[] { "A", "Suite" });
        Host.LevelLoader = (index, name) => asked = $"{index} {name}";
        var fade = Make("Plan", typeof(Renderer), typeof(Fondu_Alpha_2)).GetComponent<Fondu_Alpha_2>();
        fade.Nom_Niveau_Suivant = "Suite";
        Host.Run(0.9f);
        Assert.Null(asked);
        Host.Run(0.2f);
        Assert.Equal(1f, Alpha(fade));
        Assert.Equal("1 Suite", asked);
    }

    /// <summary>
    /// The plane rests at alpha 1 until asked. With the flag set and Fade_IN_NOT_OUT at its
    /// default, alpha passes about 0.5 at 0.5 s and reaches 0 by 1.1 s. With it false, alpha rises
    /// back to 1. Each run clears Lancer_Fade_IN_OUT.
    /// </summary>
    [Fact]
    public void FonduAlpha4FadesInOrOutOnDemandThenClearsTheFlag()
    {
        var fade = Make("Plan", typeof(Renderer), typeof(Fondu_Alpha_4)).GetComponent<Fondu_Alpha_4>();
        Host.Run(0.5f);
        Assert.Equal(1f, Alpha(fade));
        fade.Lancer_Fade_IN_OUT = true;
        Host.Run(0.5f);
        Assert.InRange(Alpha(fade), 0.45f, 0.55f);
        Host.Run(0.6f);
        Assert.Equal(0f, Alpha(fade));
        Assert.False(fade.Lancer_Fade_IN_OUT);

        fade.Fade_IN_NOT_OUT = false;
        fade.Lancer_Fade_IN_OUT = true;
        Host.Run(1.1f);
        Assert.Equal(1f, Alpha(fade));
        Assert.False(fade.Lancer_Fade_IN_OUT);
    }

    /// <summary>
    /// LoadLevel(0) makes the component draw fadeTexture over the whole screen, with its alpha
    /// dropping between draws. 3.1 s later the component is destroyed, which Unity's == null check
    /// detects, and nothing is drawn.
    /// </summary>
    [Fact]
    public void TransitionSceneDrawsAFallingFadeAfterALevelLoadThenRemovesItself()
    {
        var black = new Texture2D(1, 1);
        var transition = Add<transition_scene>("Transition");
        transition.fadeTexture = black;
        Host.Run(1f);
        Application.LoadLevel(0);
        Host.Frame();
        GUIDrawing first = Host.Drawn.Single();
        Assert.Same(black, first.texture);
        Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), first.rect);
        Host.Run(0.5f);
        Assert.True(Host.Drawn.Single().color.a < first.color.a);
        Host.Run(2.6f);
        Assert.True(transition == null);
        Assert.Empty(Host.Drawn);
    }

    /// <summary>
    /// Page A starts hidden at the bottom with the texture for Num_Premiere_Page 2, and page B
    /// shows page 1. Once launched, both climb about 2.5 in 0.5 s. By 1.1 s B has wrapped to the
    /// bottom with page 3. By 2.1 s Menus is asked and Lancer_Generique is cleared.
    /// </summary>
    [Fact]
    public void GeneriqueStarWarsScrollsThePagesUpWithTheNextTexturesThenAsksForTheNextLevel()
    {
        string asked = null;
        Host.LevelLoader = (index, name) => asked = name;
        GameObject Page(string name, float y) { var p = Make(name, typeof(Renderer)); p.transform.position = new Vector3(0, y, 0); return p; }
        GameObject top = Page("C", 10), centre = Page("B", 5), bottom = Page("A", 0);
        var credits = Add<Generique_StarWars>("Generique");
        credits.Page_C = top; credits.Page_B = centre; credits.Page_A = bottom;
        Texture2D[] pages = Enumerable.Range(1, 4).Select(i => new Texture2D(1, 1) { name = $"page {i}" }).ToArray();
        (credits.Page_1_Text, credits.Page_2_Text, credits.Page_3_Text, credits.Page_4_Text) = (pages[0], pages[1], pages[2], pages[3]);
        credits.Num_Premiere_Page = 2;
        credits.Num_Derniere_Page = 3;
        credits.Generique_Deplacement_Temps = 2f;
        credits.Nom_Niveau_Suivant = "Menus";
        Host.Frame();
        Assert.False(bottom.renderer.enabled);
        Assert.Same(pages[1], bottom.renderer.material.mainTexture);
        Assert.Same(pages[0], centre.renderer.material.mainTexture);

        credits.Lancer_Generique = true;
        Host.Run(0.5f);
        Assert.True(bottom.renderer.enabled);
        Assert.InRange(bottom.transform.position.y, 2f, 3f);
        Assert.InRange(centre.transform.position.y, 7f, 8f);
        Host.Run(0.6f);
        Assert.Same(pages[2], centre.renderer.material.mainTexture);
        Assert.InRange(centre.transform.position.y, 0f, 1f);
        Host.Run(1f);
        Assert.Equal("Menus", asked);
        Assert.False(credits.Lancer_Generique);
    }

    /// <summary>
    /// During the 1 s fade both cameras share depth 1 and camera one stays on; once done, one is
    /// off and two is on.
    /// </summary>
    [Fact]
    public void CrossFade1FadesCamera1ToCamera2()
    {
        Add<ScreenWipe_V_Mic>("Wipe");
        var fade = Add<CrossFade_1>("_o_Fade_Manager_0");
        Camera one = Add<Camera>("Une"), two = Add<Camera>("Deux");
        two.enabled = false;
        (fade.camera1, fade.camera2, fade.fadeTime) = (one, two, 1f);
        Host.Frame();
        fade.LancerFade = true;
        Host.Frame();
        Assert.True(fade.InProgress);
        Assert.Equal((1f, 1f), (one.depth, two.depth));
        Host.Run(0.5f);
        Assert.True(fade.InProgress);
        Assert.True(one.enabled);
        fade.LancerFade = true;
        Host.Run(0.52f);
        Assert.False(fade.InProgress);
        Assert.False(one.enabled);
        Assert.True(two.enabled);
        // The second LancerFade came during the fade and started none.
        (one.enabled, two.enabled) = (true, false);
        Host.Run(0.6f);
        Assert.True(one.enabled);
    }

    /// <summary>
    /// Camera_A_Utiliser gives the named camera depth 1 and the other 0. Ecouteur_Actif enables
    /// only the named listener. Cameras_Toutes_Enabled turns the disabled camera back on.
    /// </summary>
    [Fact]
    public void CrossFade1PicksTheCameraAndListenerByNameAndEnablesAllCameras()
    {
        var fade = Add<CrossFade_1>("_o_Fade_Manager_0");
        GameObject one = Make("Une", typeof(Camera), typeof(AudioListener)), two = Make("Deux", typeof(Camera), typeof(AudioListener));
        two.camera.enabled = false;
        Host.Frame();
        fade.Camera_A_Utiliser("Deux");
        Assert.Equal((0f, 1f), (one.camera.depth, two.camera.depth));
        fade.Ecouteur_Actif("Deux");
        Assert.False(one.GetComponent<AudioListener>().enabled);
        Assert.True(two.GetComponent<AudioListener>().enabled);
        fade.Cameras_Toutes_Enabled();
        Assert.True(two.camera.enabled);
    }

    [Fact]
    public void CrossFade1FadesASoundOutAndALightDownOrUp()
    {
        var fade = Add<CrossFade_1>("_o_Fade_Manager_0");
        AudioSource music = Music("Musique", 60f);
        music.volume = 0.8f;
        var light = Add<Light>("Soleil");
        light.intensity = 2f;
        Host.Frame();
        // Each PAS_FIN flag is raised before its coroutine starts and is expected cleared when it
        // ends.
        fade.PAS_FIN_FadeOut = fade.PAS_FIN_LumiereFadeOut = true;
        fade.StartCoroutine(fade.FadeOutSound1(1f, music));
        fade.StartCoroutine(fade.FadeLumiere1(1f, light, true, 0f));
        // Halfway the volume has dropped from 0.8 to about 0.4 and the light from 2 to about 1.
        // After 1.1 s both are 0 and the music has stopped.
        Host.Run(0.5f);
        Assert.InRange(music.volume, 0.35f, 0.45f);
        Assert.InRange(light.intensity, 0.9f, 1.1f);
        Host.Run(0.6f);
        Assert.Equal(0f, music.volume);
        Assert.False(music.isPlaying);
        Assert.False(fade.PAS_FIN_FadeOut);
        Assert.Equal(0f, light.intensity);
        Assert.False(fade.PAS_FIN_LumiereFadeOut);

        // With false, the light rises over 1 s to the given 3.
        fade.StartCoroutine(fade.FadeLumiere1(1f, light, false, 3f));
        Host.Run(1.1f);
        Assert.Equal(3f, light.intensity);
    }

    [Fact]
    public void TheFiveOtherCrossFadesFadeTheSameWay()
    {
        Add<ScreenWipe_V_Mic>("Wipe");
        foreach (var type in new[] { typeof(CrossFade_2), typeof(CrossFade_LEMInt_Black), typeof(CrossFade_LEMInt_Menu), typeof(CrossFade_Menu_LEMInt), typeof(CrossFade_Menus_Black) })
        {
            var fade = Make(type.Name, type).GetComponent(type);
            Camera one = Add<Camera>("Une"), two = Add<Camera>("Deux");
            two.enabled = false;
            dynamic d = fade;
            (d.camera1, d.camera2, d.fadeTime) = (one, two, 1f);
            Host.Frame();
            d.LancerFade = true;
            Host.Run(0.5f);
            Assert.True(one.enabled, type.Name);
            d.LancerFade = true;
            Host.Run(0.6f);
            Assert.False(one.enabled, type.Name);
            Assert.True(two.enabled, type.Name);
            (one.enabled, two.enabled) = (true, false);
            Host.Run(0.6f);
            Assert.True(one.enabled, type.Name);
        }
    }
}
