// The level loader and the level state (Gestion_Niveau_0, _1, _2, Gestion_Niveau_R_1).
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Level indices handed to Host.LevelLoader, in the order they were requested. Tests can then
    /// check which levels a load asked for without switching scenes. The level name argument is
    /// dropped.
    /// </summary>
    readonly List<int> loaded = new List<int>();

    /// <summary>
    /// Builds the scene the loader runs in: the fade manager, the dust storm sound at volume 0.2,
    /// two lights and the dome. It then stores the current level name and sends level loads into
    /// loaded. The loader is added last, and one frame runs so it starts up before Launch sets its
    /// request fields.
    /// </summary>
    Charger_Niveau_1 BuildLoader(string currentLevel)
    {
        Make("_o_Fade_Manager_0", typeof(CrossFade_1), typeof(ScreenWipe_V_Mic));
        Music("Dust Storm Sound", 30f).volume = 0.2f;
        Add<Light>("_a_lumiere appoint_0").intensity = 0.5f;
        Add<Light>("_a_Soleil_0");
        Make("dome_exterieur");
        // Written before the loader is added and the frame runs, so the stored value is already
        // there on the loader's first frame.
        Store.WriteEnc("ZD_Niveau_EnCours", currentLevel);
        // Stands in for real level loading. Only the index is recorded.
        Host.LevelLoader = (index, name) => loaded.Add(index);
        var loader = Add<Charger_Niveau_1>("_o_Charger_Niveaux_0");
        Host.Frame();
        return loader;
    }

    /// <summary>
    /// Sets the target level name, asks for the progress bar and raises the not-finished flag. The
    /// start flag is set last. The tests treat ChargerNiveau_PAS_Fin dropping back to false as the
    /// end of the load.
    /// </summary>
    static void Launch(Charger_Niveau_1 loader, string target)
    {
        loader.Niveau_A_Atteindre = target;
        loader.Affichage_Barre = true;
        loader.ChargerNiveau_PAS_Fin = true;
        loader.Lancer_ChargerNiveau = true;
    }

    [Fact]
    public void GoingUpLoadsEachNeededLevelInTurnWithTheBarDrawn()
    {
        // Stored before the scene is built, so the loader's scene comes up with the 1920-pixel
        // width asserted just below.
        Store.WriteEnc("ZD_SET_ScreenIndex", 9);
        var loader = BuildLoader("Niveau_0");
        Assert.Equal(1920, Screen.width);
        Launch(loader, "Niveau_3");
        Host.Frame();
        // Expected on screen for one frame after the launch, and gone again once the load has
        // finished.
        Assert.True(Drew("3 Djemter 3"));
        // While loading, the dust storm sound is raised from the 0.2 set in BuildLoader to full
        // volume.
        Assert.Equal(1f, GameObject.Find("Dust Storm Sound").audio.volume);
        Host.Run(0.2f);
        // Going up from Niveau_0 to Niveau_3 asks for three loads. Assert.Equal compares the
        // sequences element by element, so the order 16, 18, 19 is checked as well as the values.
        Assert.Equal(new[] { 16, 18, 19 }, loaded);
        Assert.False(loader.ChargerNiveau_PAS_Fin);
        Assert.False(Drew("3 Djemter 3"));
    }

    [Fact]
    public void GoingDownDestroysTheLevelsLeftAndLoadsTheTarget()
    {
        // Makes an object tagged with a level name, so the test can see which levels' objects
        // survive the load.
        GameObject Tagged(string tag) { var g = new GameObject(tag + " objet") { tag = tag }; return g; }
        GameObject zero = Tagged("Niveau_0"), one = Tagged("Niveau_1"), three = Tagged("Niveau_3");
        var loader = BuildLoader("Niveau_3");
        Launch(loader, "Niveau_1");
        Host.Run(0.2f);
        // Unity's overloaded == reports destroyed objects as null. So this checks that the
        // Niveau_1 and Niveau_3 objects were destroyed while the Niveau_0 object was kept.
        Assert.True(one == null && three == null);
        Assert.False(zero == null);
        // Going down requests only the target's own index, 15, and no intermediate levels.
        Assert.Equal(new[] { 15 }, loaded);
        Assert.False(loader.ChargerNiveau_PAS_Fin);
    }

    [Fact]
    public void Niveau0LoadsNothing()
    {
        var loader = BuildLoader("Niveau_2");
        Launch(loader, "Niveau_0");
        Host.Run(0.2f);
        // With Niveau_0 as the target nothing is loaded, and the dust volume keeps the 0.2 from
        // BuildLoader.
        Assert.Empty(loaded);
        Assert.Equal(0.2f, GameObject.Find("Dust Storm Sound").audio.volume);
    }

    [Fact]
    public void RetourDerniereCameraFadesBackToTheDefaultCamera()
    {
        var loader = BuildLoader("Niveau_1");
        Camera menu = Add<Camera>("Camera Menu"), zero = Add<Camera>("camera_zero");
        var first = Make("Camera 1rstPers", typeof(Camera), typeof(AudioListener));
        first.camera.enabled = false;
        // The fade pair starts as (menu camera, camera_zero). Afterwards it is expected to be
        // (camera_zero, first-person camera): camera2 has shifted into camera1, and the disabled
        // first-person camera has been brought in and turned back on.
        var fade = GameObject.Find("_o_Fade_Manager_0").GetComponent<CrossFade_1>();
        (fade.camera1, fade.camera2) = (menu, zero);
        // The coroutine is started directly rather than through the launch flags. 2.1 s of
        // simulated time gives it room to finish.
        loader.StartCoroutine(loader.Retour_Derniere_Camera());
        Host.Run(2.1f);
        Assert.Same(zero, fade.camera1);
        Assert.Same(first.camera, fade.camera2);
        Assert.True(first.camera.enabled);
        Assert.True(first.GetComponent<AudioListener>().enabled);
    }

    /// <summary>
    /// Builds a Gestion_Niveau_1 with an entry marker at (1,2,3) turned 90° about Y, an exit marker
    /// at (7,8,9), four false Enigme flags and level index 15. A non-null mode is stored under
    /// ZD_MODE first, so the component reads it in the frame run at the end.
    /// </summary>
    Gestion_Niveau_1 Level1(string mode)
    {
        // A null mode writes nothing; the no-mode test relies on this.
        if (mode != null) Store.WriteEnc("ZD_MODE", mode);
        var entry = new GameObject("Entree").transform;
        entry.localPosition = new Vector3(1, 2, 3);
        entry.rotation = Quaternion.Euler(0, 90, 0);
        var exit = new GameObject("Sortie").transform;
        exit.localPosition = new Vector3(7, 8, 9);
        var level = Add<Gestion_Niveau_1>("_o_Gestion_Niveau_1");
        (level.ZD_ENT_LocalPosition_Objet, level.ZD_SOR_LocalPosition_Objet, level.ZD_ENC_Enigme, level.Index_Niveau) = (entry, exit, new bool[4], 15);
        Host.Frame();
        return level;
    }

    [Fact]
    public void GestionNiveau1TakesTheEntryExitOrSavedValuesAndSavesThem()
    {
        var level = Level1("ENT");
        // Starting up also records Niveau_1 as the current level in the store.
        Assert.Equal("Niveau_1", Store.ReadEncString("ZD_Niveau_EnCours"));
        Near(new Vector3(1, 2, 3), level.ZD_ENC_LocalPosition);
        Near(new Vector3(0, 90, 0), level.ZD_ENC_LocalRotation);
        Assert.Equal(new bool[4], level.ZD_ENC_Enigme);

        // Restart rebuilds the scene, but the store still holds what was written. The SAV stage
        // below reads back the flags saved in the SOR stage.
        Restart();
        level = Level1("SOR");
        Near(new Vector3(7, 8, 9), level.ZD_ENC_LocalPosition);
        // In SOR mode all four Enigme flags come up true, and the position is taken from the exit
        // marker.
        Assert.Equal(new[] { true, true, true, true }, level.ZD_ENC_Enigme);
        level.ZD_ENC_Enigme[2] = false;
        level.ZD_ENC_LogoScene = new Texture2D(1, 1);
        // Saving writes level number 1, the camera name passed in and the logo texture.
        level.Sauvegarde_ZD("Camera 1rstPers");
        Assert.Equal((1, "Camera 1rstPers"), (Store.ReadEncInt("ZD_SAV_Niveau", 0), Store.ReadEncString("ZD_SAV_Camera_Retour_Nom")));
        Assert.NotNull(Store.ReadTexture2D("ZD_SAV_LogoScene"));

        Restart();
        level = Level1("SAV");
        Near(new Vector3(7, 8, 9), level.ZD_ENC_LocalPosition);
        // SAV mode restores the position and the flags as saved, with index 2 still cleared.
        Assert.Equal(new[] { true, true, false, true }, level.ZD_ENC_Enigme);
        Assert.False(level.Niveau_Charge);
        // Niveau_Charge turns true only after level 15, the Index_Niveau set in Level1, is loaded
        // and a frame runs.
        Application.LoadLevel(15);
        Host.Frame();
        Assert.True(level.Niveau_Charge);
    }

    [Fact]
    public void GestionNiveau1WithoutAModeTakesTheEntryPosition()
    {
        // With no mode stored, the component falls back to the entry position and leaves the flags
        // false.
        var level = Level1(null);
        Near(new Vector3(1, 2, 3), level.ZD_ENC_LocalPosition);
        Assert.Equal(new bool[4], level.ZD_ENC_Enigme);
    }

    [Fact]
    public void GestionNiveau0And2TakeTheirModeValuesAndSaveThem()
    {
        Store.WriteEnc("ZD_MODE", "SOR");
        var exit = new GameObject("Sortie").transform;
        exit.position = new Vector3(5, 0, 0);
        var zero = Add<Gestion_Niveau_0>("_o_Gestion_Niveau_0");
        (zero.ZD_SOR_0_Position_Objet, zero.Num_Niveau_0, zero.ZD_ENC_0_LogoScene) = (exit, 3, new Texture2D(2, 1));
        var two = Add<Gestion_Niveau_2>("_o_Gestion_Niveau_2");
        (two.ZD_SOR_2_Position_Objet, two.ZD_ENC_2_Niveau, two.ZD_ENC_2_LogoScene) = (exit, 2, new Texture2D(3, 1));
        Host.Frame();
        Near(new Vector3(5, 0, 0), zero.ZD_ENC_0_Position);
        Near(new Vector3(5, 0, 0), two.ZD_ENC_2_Position);
        zero.Sauvegarde_ZD();
        two.ZD_ENC_2_Enigme_1 = true;
        two.Sauvegarde_ZD();
        Assert.Equal(new Vector3(5, 0, 0), Store.ReadEncVector3("ZD_SAV_0_Position"));
        Assert.True(Store.ReadEncBool("ZD_SAV_2_Enigme_1", false));

        // The rebuilt components get none of their inspector fields. Position, flag and logos can
        // only come back from the store, and the widths 2 and 3 show that each component read back
        // its own logo.
        Restart();
        Store.WriteEnc("ZD_MODE", "SAV");
        zero = Add<Gestion_Niveau_0>("_o_Gestion_Niveau_0");
        two = Add<Gestion_Niveau_2>("_o_Gestion_Niveau_2");
        Host.Frame();
        Near(new Vector3(5, 0, 0), zero.ZD_ENC_0_Position);
        Assert.True(two.ZD_ENC_2_Enigme_1);
        Assert.Equal((2, 3), (zero.ZD_ENC_0_LogoScene.width, two.ZD_ENC_2_LogoScene.width));
        Application.LoadLevel(0);
        Host.Frame();
        // Niveau_0_Charge follows level 0 being loaded, just as Niveau_Charge follows level 15
        // above.
        Assert.True(zero.Niveau_0_Charge);
    }

    [Fact]
    public void GestionNiveauR1TurnsTheNamedCamerasOff()
    {
        Camera a = Add<Camera>("A"), b = Add<Camera>("B"), c = Add<Camera>("C");
        // Cameras A and C are listed by name; B is left out and must stay enabled.
        Add<Gestion_Niveau_R_1>("R").Cameras_A_Devalider_Noms = new[] { "A", "C" };
        Host.Frame();
        Assert.Equal((false, true, false), (a.enabled, b.enabled, c.enabled));
    }
}
