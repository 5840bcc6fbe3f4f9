// The main menu, new game, options, credits page, quit, and the music and sound button.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh MenuScene and runs one frame. Whether the settings name is already
/// stored decides whether the options open by themselves on first display.
/// </summary>
public class MainMenuTests : SceneTest
{
    MenuScene scene;

    void Build(bool settingsStored)
    {
        // Leaving the name out makes the menu treat this as a first run, as
        // OnAFirstRunTheOptionsOpenByThemselves shows.
        if (settingsStored) Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        scene = new MenuScene();
        Host.Frame();
    }

    [Fact]
    public void MenuShowsTurnsInHighlightsOnHoverAndHidesTheOthersOnChoice()
    {
        Build(settingsStored: true);
        Assert.False(scene.Plane.renderer.enabled);
        // Showing the menu records the dust volume (the 0.7 set by MenuScene), mutes the dust,
        // shows the plane and starts the menu turned to 270°.
        scene.Menu1.Affichage_Menu();
        Assert.Equal(0.7f, scene.Menu1.Volume_Dust_Storm_Avant_Menu);
        Assert.Equal(0f, scene.Dust.volume);
        Assert.True(scene.Plane.renderer.enabled);
        Assert.Equal(270f, scene.Menu.transform.eulerAngles.y, 1);
        Host.Run(3f);
        // eulerAngles.y stays in [0, 360), so a rest angle just below zero reads as, for example,
        // 359.8. That is why the check accepts both ends of the range.
        float turned = scene.Menu.transform.eulerAngles.y;
        Assert.True(turned < 0.5f || turned > 359.5f, turned.ToString());

        GameObject quitEnter = MenuScene.Enter(scene.Quit);
        // Highlights idle at alpha 0.3, go to 1 while hovered and return to 0.3 afterwards. The
        // cursor switches to the normal texture on enter and to the open hand on exit.
        Assert.Equal(0.3f, MenuScene.Alpha(quitEnter));
        Host.PointAt(scene.Quit);
        Host.Frame();
        Assert.Equal(1f, MenuScene.Alpha(quitEnter));
        Assert.Same(scene.Normal, Cursor.current);
        Host.PointAt(null);
        Host.Frame();
        Assert.Equal(0.3f, MenuScene.Alpha(quitEnter));
        Assert.Same(scene.OpenHand, Cursor.current);

        // Choosing Credits hides the other buttons' highlights and disables their colliders,
        // leaving only the Credits highlight shown.
        Host.Click(scene.Credits);
        Assert.False(MenuScene.Enter(scene.Load).renderer.enabled);
        Assert.False(scene.Quit.collider.enabled);
        Assert.True(MenuScene.Enter(scene.Credits).renderer.enabled);
        // MenuCache hides the plane and the highlight kept by the last choice.
        scene.Menu1.MenuCache();
        Assert.False(scene.Plane.renderer.enabled);
        Assert.False(MenuScene.Enter(scene.Credits).renderer.enabled);
    }

    [Fact]
    public void OnAFirstRunTheOptionsOpenByThemselves()
    {
        Build(settingsStored: false);
        scene.Menu1.Affichage_Menu();
        Host.Run(3f);
        // On a first run the options section comes up in place of the button highlights, and the
        // settings name is stored at once. The next display therefore behaves like a normal run.
        Assert.False(MenuScene.Enter(scene.Load).renderer.enabled);
        Assert.True(scene.ZoneAudio.renderer.enabled);
        Assert.Equal("Settings", Store.ReadEncString("ZD_SET_NomSetting"));
        // Clicking Options closes them; 1.2 s lets the closing finish before the menu is hidden
        // and shown again.
        Host.Click(scene.Options);
        Host.Run(1.2f);
        scene.Menu1.MenuCache();
        scene.Menu1.Affichage_Menu();
        Host.Run(3f);
        Assert.False(scene.ZoneAudio.renderer.enabled);
        Assert.True(MenuScene.Enter(scene.Load).renderer.enabled);
    }

    [Fact]
    public void EveryButtonSwitchesTheCursorOnEnterAndExit()
    {
        Build(settingsStored: true);
        // Buttons made outside MenuScene. Save1 needs the menu object before its first frame runs.
        var slider = Make("Slider", typeof(BoxCollider), typeof(Menu_Slider));
        var save1 = Make("Save1", typeof(BoxCollider), typeof(Menu_Save_1));
        save1.GetComponent<Menu_Save_1>().Menu_Objet = scene.Menu;
        var pointer = Make("Pointeur", typeof(BoxCollider), typeof(curseur_1));
        var own = new Texture2D(1, 1);
        pointer.GetComponent<curseur_1>().cursorTexture = own;
        Host.Frame();
        // Each button must switch to the normal cursor on enter and back to the open hand on exit.
        foreach (var button in new[] { slider, save1, scene.Load, scene.Save, scene.Options, scene.Credits, scene.Return, scene.Quit, scene.QuitQuit, scene.Sound })
        {
            Host.PointAt(button);
            Host.Frame();
            Assert.True(Cursor.current == scene.Normal, button.name);
            Host.PointAt(null);
            Host.Frame();
            Assert.True(Cursor.current == scene.OpenHand, button.name);
        }
        // A curseur_1 object shows its own texture while hovered and clears the cursor to null on
        // exit, instead of using the open hand.
        Host.PointAt(pointer);
        Host.Frame();
        Assert.Same(own, Cursor.current);
        Host.PointAt(null);
        Host.Frame();
        Assert.Null(Cursor.current);
    }
}

/// <summary>
/// Each test stores the settings name so the options stay closed, records level loads, then shows
/// the menu and runs 2 s before it starts clicking.
/// </summary>
public class MenuJobsTests : SceneTest
{
    MenuScene scene;
    readonly System.Collections.Generic.List<int> loaded = new System.Collections.Generic.List<int>();

    void Build()
    {
        Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        scene = new MenuScene();
        Host.LevelLoader = (index, name) => loaded.Add(index);
        Host.Frame();
        scene.Menu1.Affichage_Menu();
        Host.Run(2f);
    }

    [Fact]
    public void NewGameFadesToCameraZeroHidesTheMenuAndLoadsTheFirstLevel()
    {
        Build();
        Host.Click(scene.Load);
        // The Load section moves for 0.5 s. The wait of 1.5 s lets it settle before NewGame is
        // clicked.
        Host.Run(1.5f);
        scene.NewGame.GetComponent<Menu_NewGame>().Niveau_NewGame = "Niveau_1";
        Host.Click(scene.NewGame);
        // The saved level is reset to 0 on the click itself, before any time passes.
        Assert.Equal(0, Store.ReadEncInt("ZD_SAV_Niveau", -1));
        Host.Run(1.5f);
        // Within 1.5 s the music is fading down. By 7.5 s in total it has stopped, the camera
        // depths have swapped and the plane is hidden.
        Assert.True(scene.Music.volume < 0.5f);
        Host.Run(6f);
        Assert.False(scene.Music.isPlaying);
        Assert.Equal((0f, 1f), (scene.MenuCamera.depth, scene.CameraZero.depth));
        Assert.False(scene.Plane.renderer.enabled);
        Assert.Equal("ENT", Store.ReadEncString("ZD_MODE"));
        // 2 * 1 + 14 - 1 evaluates to 15, the same index the loader tests expect for Niveau_1.
        Assert.Equal(new[] { 2 * 1 + 14 - 1 }, loaded);
        Assert.False(scene.Loader.ChargerNiveau_PAS_Fin);
    }

    [Fact]
    public void NewGameWithDebugSorWritesTheExitMode()
    {
        Build();
        Host.Click(scene.Load);
        Host.Run(1.5f);
        var newGame = scene.NewGame.GetComponent<Menu_NewGame>();
        (newGame.Niveau_NewGame, newGame.Debug_SOR) = ("Niveau_1", true);
        Host.Click(scene.NewGame);
        Host.Run(8f);
        Assert.Equal("SOR", Store.ReadEncString("ZD_MODE"));
    }

    // Presses on the middle of the slider, drags to the fraction of its width, then lets go.
    static void Drag(GUIDrawing slider, float fraction)
    {
        // Turns the GUI rect's centre, counted from the top, into a mouse y counted from the
        // bottom, as Unity's mouse coordinates are.
        float y = Screen.height - (slider.rect.y + slider.rect.height / 2);
        Host.MouseTo(slider.rect.x + slider.rect.width / 2, y);
        Host.Press(0);
        Host.Frame();
        Host.MouseTo(slider.rect.x + fraction * slider.rect.width, y);
        Host.Frame();
        Host.Release(0);
        Host.Frame();
    }

    [Fact]
    public void OptionsSlidersStoreAndApplyTheirSettingsAndEscapeRestoresTheDefaults()
    {
        // Defaults are quality 3, screen index 1, no vertical sync and windowed. The current
        // screen index 9 comes up as 1920x1080 in the resolution text.
        Store.WriteEnc("ZD_DEF_GraphicIndex", 3);
        Store.WriteEnc("ZD_DEF_ScreenIndex", 1);
        Store.WriteEnc("ZD_DEF_VertSync", 0);
        Store.WriteEnc("ZD_DEF_ScreenWindowed", true);
        Store.WriteEnc("ZD_SET_ScreenIndex", 9);
        Build();
        // Opening the options disables the Load collider. The section fades in over about 1.8 s,
        // reaching alpha 1.
        Host.Click(scene.Options);
        Assert.False(scene.Load.collider.enabled);
        Host.Run(0.6f);
        Assert.True(scene.ZoneAudio.renderer.enabled);
        Assert.StartsWith("  1920x1080", scene.ZoneResolution.GetComponent<TextMesh>().text);
        Assert.True(MenuScene.Alpha(scene.ZoneAudio) < 1f);
        Host.Run(1.2f);
        Assert.Equal(1f, MenuScene.Alpha(scene.ZoneAudio));
        var sliders = Host.Drawn.FindAll(d => d.kind == "HorizontalSlider");
        // Four sliders are drawn. The indices below use the order audio, quality, resolution,
        // vertical sync.
        Assert.Equal(4, sliders.Count);

        Drag(sliders[0], 0.5f);
        Assert.Equal(0.5f, AudioListener.volume, 2);
        Assert.Equal(0.5f, Store.ReadEncFloat("ZD_SET_ListenerVolume", 0), 2);
        // A fraction past 1 drags beyond the right end, so the slider is pinned at its highest
        // quality, 5.
        Drag(sliders[1], 1.2f);
        Assert.Equal((5, 5), (QualitySettings.GetQualityLevel(), Store.ReadEncInt("ZD_SET_GraphicIndex", 0)));
        Assert.Equal("  Fantastic", scene.ZoneQuality.GetComponent<TextMesh>().text);
        Drag(sliders[3], 0.99f);
        Assert.Equal((1, 1), (QualitySettings.vSyncCount, Store.ReadEncInt("ZD_SET_VertSync", 0)));
        // 0.55 of the resolution slider gives screen index 2, which is 1024x768 and windowed.
        Drag(sliders[2], 0.55f);
        Assert.Equal((1024, 768, false), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal((2, true), (Store.ReadEncInt("ZD_SET_ScreenIndex", 0), Store.ReadEncBool("ZD_SET_ScreenWindowed", false)));
        Assert.EndsWith("Windowed: Yes", scene.ZoneResolution.GetComponent<TextMesh>().text);

        // Clicking the windowed zone flips only that setting: back to full screen, with false
        // stored.
        Host.Click(scene.ZoneWindowed);
        Assert.True(Screen.fullScreen);
        Assert.False(Store.ReadEncBool("ZD_SET_ScreenWindowed", true));

        // F2 applies the stored defaults: volume 1, quality 3, no sync, 800x600 windowed. It also
        // renames the setting to Defaut.
        Host.Key(KeyCode.F2);
        Host.Frame();
        Assert.Equal((1f, 3, 0), (AudioListener.volume, QualitySettings.GetQualityLevel(), QualitySettings.vSyncCount));
        Assert.Equal((800, 600, false), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal("Defaut", Store.ReadEncString("ZD_SET_NomSetting"));

        // A second click closes the options and gives Load back its collider and highlight.
        Host.Click(scene.Options);
        Host.Run(1.2f);
        Assert.False(scene.ZoneAudio.renderer.enabled);
        Assert.True(scene.Load.collider.enabled);
        Assert.True(MenuScene.Enter(scene.Load).renderer.enabled);

        // A second click while the options still move toward their place takes them back.
        Host.Click(scene.Options);
        Host.Run(0.3f);
        Host.Click(scene.Options);
        Host.Run(2f);
        Assert.DoesNotContain(Host.Drawn, d => d.kind == "HorizontalSlider");
        Assert.False(scene.ZoneAudio.renderer.enabled);
        Assert.True(scene.Load.collider.enabled);
    }

    [Fact]
    public void CreditsPageFadesInThenOutAndRestoresTheMenu()
    {
        Build();
        Host.Click(scene.Credits);
        // While the credits are open the other buttons' colliders are off.
        Assert.False(scene.Options.collider.enabled);
        Host.Run(0.7f);
        Assert.True(scene.CreditsPage.renderer.enabled);
        Host.Run(1.2f);
        Assert.Equal(1f, MenuScene.Alpha(scene.CreditsPage));
        Host.Click(scene.Credits);
        Host.Run(1f);
        // Partway through the fade-out, alpha lies between 0.3 and 0.7. After a further 1.2 s the
        // page is hidden and the menu is usable again.
        Assert.InRange(MenuScene.Alpha(scene.CreditsPage), 0.3f, 0.7f);
        Host.Run(1.2f);
        Assert.False(scene.CreditsPage.renderer.enabled);
        Assert.True(scene.Options.collider.enabled);
    }

    [Fact]
    public void QuitSwapsTheLemOnHoverThenFadesMusicAndCameraAndQuits()
    {
        Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        scene = new MenuScene();
        var quit = scene.QuitQuit.GetComponent<Menu_Quit_Quit>();
        (quit.LEM_ss_flamme, quit.LEM_avec_flammes) = (new Texture2D(1, 1), new Texture2D(1, 1));
        Host.Frame();
        Renderer lem = MenuScene.Enter(scene.QuitQuit).renderer;
        // The LEM icon shows the flameless texture when idle and the flames texture when hovered.
        Assert.Same(quit.LEM_ss_flamme, lem.material.mainTexture);
        Host.PointAt(scene.QuitQuit);
        Host.Frame();
        Assert.Same(quit.LEM_avec_flammes, lem.material.mainTexture);
        Host.Click(scene.QuitQuit);
        // The music stops within 2 s, but the quit request comes only after a further 1.2 s. By
        // then the view has passed from the menu camera to camera_zero.
        Host.Run(2f);
        Assert.False(scene.Music.isPlaying);
        Assert.False(Host.QuitRequested);
        Host.Run(1.2f);
        Assert.True(Host.QuitRequested);
        Assert.True(scene.CameraZero.enabled);
        Assert.False(scene.MenuCamera.enabled);
    }

    [Fact]
    public void MenuMusicPlaysTheIntroThenTheLoopAndTheSoundButtonTurnsItOffAndOn()
    {
        Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        scene = new MenuScene();
        var sound = scene.Sound.GetComponent<Menu_Bouton_Son_1>();
        (sound.Bouton_HP_Texture, sound.Barre_Rouge_Texture) = (new Texture2D(1, 1), new Texture2D(1, 1));
        Host.Frame();
        // Stops the menu clip that MenuScene started, so Musique_Menu_Play begins from a stopped
        // source.
        scene.Music.Stop();
        var musique = scene.Music.GetComponent<Musique_Menus>();
        musique.Musique_Menu_Play();
        Host.Frame();
        Assert.Equal("intro", scene.Music.clip.name);
        // The intro clip is 3 s long; 3.1 s later the looping clip has taken over.
        Host.Run(3.1f);
        Assert.Equal("boucle", scene.Music.clip.name);
        Assert.True(scene.Music.isPlaying && scene.Music.loop);

        Renderer icon = MenuScene.Enter(scene.Sound).renderer;
        Assert.Same(sound.Bouton_HP_Texture, icon.material.mainTexture);
        // Each click toggles the music and swaps the icon between the speaker and the red bar.
        Host.Click(scene.Sound);
        Assert.False(scene.Music.isPlaying);
        Assert.Same(sound.Barre_Rouge_Texture, icon.material.mainTexture);
        Host.Click(scene.Sound);
        Assert.True(scene.Music.isPlaying);
        Assert.Same(sound.Bouton_HP_Texture, icon.material.mainTexture);
    }
}
