// Save, load, return to the game, and the Gestion_ZDataBase scripts.
using UnityEngine;
using Xunit;

public class SaveLoadTests : SceneTest
{
    MenuScene scene;
    /// <summary>
    /// Set by the level loader when index 15 is loaded; null until then.
    /// </summary>
    Gestion_Niveau_1 loadedLevel;
    /// <summary>
    /// Counts every call to the level loader, so a test can check that exactly one load happened.
    /// </summary>
    int levelLoads;

    void Build()
    {
        Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        scene = new MenuScene();
        // Index 15 matches Index_Niveau in LevelOne, so only that load creates the level the test
        // inspects.
        Host.LevelLoader = (index, name) => { levelLoads++; if (index == 15) loadedLevel = LevelOne(); };
        Host.Frame();
        // Opens the menu and waits two seconds for it to appear.
        scene.Menu1.Affichage_Menu();
        Host.Run(2f);
    }

    // A game in progress, as level 1's Sauvegarde_ZD leaves it when the player goes to the menu.
    void PlayLevelOne()
    {
        // The mode is written before the level's first frame runs.
        Store.WriteEnc("ZD_MODE", "ENT");
        var level = LevelOne();
        Host.Frame();
        level.ZD_ENC_LocalPosition = new Vector3(4, 5, 6);
        level.ZD_ENC_LocalRotation = new Vector3(0, 45, 0);
        level.ZD_ENC_LogoScene = scene.Logo;
        level.ZD_ENC_Enigme[1] = true;
        level.Sauvegarde_ZD("Camera 1rstPers");
        // Destroying the level leaves only what Sauvegarde_ZD wrote to the store as the game in
        // progress.
        Object.Destroy(level.gameObject);
        Host.Frame();
    }

    static Gestion_Niveau_1 LevelOne()
    {
        var level = new GameObject("_o_Gestion_Niveau_1") { tag = "Niveau_1" }.AddComponent<Gestion_Niveau_1>();
        // Four puzzle flags; the slot keys carry them one by one, as ZD_SAV_3_Enigme_1 shows.
        level.ZD_ENC_Enigme = new bool[4];
        level.Index_Niveau = 15;
        return level;
    }

    void SaveInto(int slot)
    {
        Host.Click(scene.Save);
        // Waits 1.6 seconds for the slots to appear before choosing one.
        Host.Run(1.6f);
        Host.Click(scene.Slots[slot]);
    }

    string Date(int slot) => scene.Dates[slot].GetComponent<TextMesh>().text;
    Texture Icon(int slot) => scene.Icons[slot].renderer.material.mainTexture;

    [Fact]
    public void SaveCopiesTheGameInProgressIntoTheChosenSlotAndRightClickEmptiesIt()
    {
        Build();
        // Save with no game in progress shows no slot icons and leaves Load clickable.
        Host.Click(scene.Save);
        Host.Run(1f);
        Assert.False(scene.Icons[1].renderer.enabled);
        Assert.True(scene.Load.collider.enabled);

        PlayLevelOne();
        // With a game in progress, Save disables Load at once. After 0.8 seconds the slot shows
        // the empty placeholder and "...", and after 1.6 seconds it is fully opaque.
        Host.Click(scene.Save);
        Assert.False(scene.Load.collider.enabled);
        Host.Run(0.8f);
        Assert.True(scene.Icons[3].renderer.enabled);
        Assert.Equal("...", Date(3));
        Assert.Same(scene.Empty, Icon(3));
        Host.Run(0.8f);
        Assert.Equal(1f, MenuScene.Alpha(scene.Icons[3]));

        // Clicking the slot writes the ZD_SAV_3_* keys from the game in progress, copies the logo
        // into the icon and stamps a dd/mm/yyyy date; the other slots keep "...".
        Host.Click(scene.Slots[3]);
        Assert.Equal(1, Store.ReadEncInt("ZD_SAV_3_Niveau", 0));
        Assert.Equal(new Vector3(4, 5, 6), Store.ReadEncVector3("ZD_SAV_3_LocalPosition"));
        Assert.True(Store.ReadEncBool("ZD_SAV_3_Enigme_1", false));
        Assert.Equal(scene.Logo.GetPixels(), ((Texture2D)Icon(3)).GetPixels());
        Assert.Matches(@"\d\d/\d\d/\d{4}", Date(3));
        Assert.Equal("...", Date(4));

        // A right click, button 1, empties the slot: its level key becomes 0 and its date goes
        // back to "...".
        Host.PointAt(scene.Slots[3]);
        Host.Press(1);
        Host.Frame();
        Host.Release(1);
        Assert.Equal(0, Store.ReadEncInt("ZD_SAV_3_Niveau", -1));
        Assert.Equal("...", Date(3));

        // After 2.2 seconds the slot icons are hidden again and Load is clickable.
        Host.Click(scene.Save);
        Host.Run(2.2f);
        Assert.False(scene.Icons[3].renderer.enabled);
        Assert.True(scene.Load.collider.enabled);
    }

    [Fact]
    public void LoadingASavedSlotRestoresTheGameEvenAfterARestart()
    {
        Build();
        PlayLevelOne();
        SaveInto(2);
        Assert.Equal(1, Store.ReadEncInt("ZD_SAV_2_Niveau", 0));

        // Restart keeps the PlayerPrefs file, so slot 2 survives while the in-progress level key
        // reads 0.
        Restart();
        Build();
        Assert.Equal(0, Store.ReadEncInt("ZD_SAV_Niveau", -1));
        Host.Click(scene.Load);
        Host.Run(1.6f);
        Assert.True(scene.Icons[2].renderer.enabled);
        // Load shows the filled slot with its logo and the new-game entry.
        Assert.True(MenuScene.Enter(scene.NewGame).renderer.enabled);
        Assert.Equal(scene.Logo.GetPixels(), ((Texture2D)Icon(2)).GetPixels());

        // A click on an empty slot selects nothing, so the mode does not become SAV.
        Host.Click(scene.Slots[5]);
        Host.Run(0.5f);
        Assert.NotEqual("SAV", Store.ReadEncString("ZD_MODE"));

        // The first click on a filled slot selects it, setting mode SAV and the in-progress level
        // from the slot; the second click starts the load.
        Host.Click(scene.Slots[2]);
        Assert.Equal("SAV", Store.ReadEncString("ZD_MODE"));
        Assert.Equal(1, Store.ReadEncInt("ZD_SAV_Niveau", 0));
        Host.Click(scene.Slots[2]);
        // After 6 seconds the menu camera sits behind the zero camera and the plane is hidden.
        // Level 1 has been loaded exactly once, with the saved position, rotation and puzzle
        // flags.
        Host.Run(6f);
        Assert.Equal((0f, 1f), (scene.MenuCamera.depth, scene.CameraZero.depth));
        Assert.False(scene.Plane.renderer.enabled);
        Assert.NotNull(loadedLevel);
        Near(new Vector3(4, 5, 6), loadedLevel.ZD_ENC_LocalPosition);
        Near(new Vector3(0, 45, 0), loadedLevel.ZD_ENC_LocalRotation);
        Assert.Equal(new[] { false, true, false, false }, loadedLevel.ZD_ENC_Enigme);
        Assert.True(loadedLevel.Niveau_Charge);
        Assert.Equal(1, levelLoads);

        // Reopening the menu after the load still lists slot 2.
        scene.Menu1.Affichage_Menu();
        Host.Run(2f);
        Host.Click(scene.Load);
        Host.Run(1.6f);
        Assert.True(scene.Icons[2].renderer.enabled);
    }

    [Fact]
    public void ReturnGivesTheGameBackOnlyWhenOneIsInProgress()
    {
        Build();
        // With nothing in progress, Return keeps the menu music and leaves Retour_Menu unset.
        Host.Click(scene.Return);
        Host.Run(1f);
        Assert.True(scene.Music.isPlaying);
        Assert.False(scene.Return.GetComponent<Menu_Return>().Retour_Menu);

        PlayLevelOne();
        // With a game in progress the music stops within 1.2 seconds. 2.2 seconds later the
        // first-person camera and its listener are back, the dust plays at 0.7 volume, the
        // in-progress level key is cleared and Retour_Menu is set.
        Host.Click(scene.Return);
        Host.Run(1.2f);
        Assert.False(scene.Music.isPlaying);
        Host.Run(2.2f);
        Assert.True(scene.FirstPerson.enabled);
        Assert.False(scene.MenuCamera.enabled);
        Assert.True(scene.FirstPerson.GetComponent<AudioListener>().enabled);
        Assert.Equal(0.7f, scene.Dust.volume);
        Assert.Equal(0, Store.ReadEncInt("ZD_SAV_Niveau", -1));
        Assert.False(scene.Plane.renderer.enabled);
        Assert.True(scene.Return.GetComponent<Menu_Return>().Retour_Menu);
    }

    [Fact]
    public void GestionZDataBaseTakesTheModeValuesAndSavesThem()
    {
        var db = Add<Gestion_ZDataBase>("ZD");
        (db.ZD_ENT_1_Position_Objet, db.ZD_SOR_1_Position_Objet, db.ZD_ENC_1_LogoScene) = (new GameObject("E").transform, new GameObject("S").transform, new Texture2D(4, 1));
        db.ZD_SOR_1_Position_Objet.position = new Vector3(3, 0, 0);
        Host.Frame();
        // SOR mode takes the exit object's position and sets ChaineSortie. ENT takes the entry
        // object's (0,0,0) and clears it. SAV restores what Sauvegarde_ZD stored, including the
        // photo and the 4-pixel-wide logo.
        Store.WriteEnc("ZD_MODE", "SOR");
        db.Application_Mode_ZD();
        Assert.Equal((new Vector3(3, 0, 0), true), (db.ZD_ENC_1_Position, db.ZD_ENC_1_ChaineSortie));
        db.ZD_ENC_1_PhotoSav = "photo";
        db.Sauvegarde_ZD();
        Store.WriteEnc("ZD_MODE", "ENT");
        db.Application_Mode_ZD();
        Assert.Equal((Vector3.zero, false), (db.ZD_ENC_1_Position, db.ZD_ENC_1_ChaineSortie));
        Store.WriteEnc("ZD_MODE", "SAV");
        db.Application_Mode_ZD();
        Assert.Equal((new Vector3(3, 0, 0), true, "photo", 4), (db.ZD_ENC_1_Position, db.ZD_ENC_1_ChaineSortie, db.ZD_ENC_1_PhotoSav, db.ZD_ENC_1_LogoScene.width));
    }

    [Fact]
    public void GestionZDataBase0CopiesTypedVariablesBetweenCurrentSaveAndLoadKeys()
    {
        var db = Add<Gestion_ZDataBase_0>("ZD0");
        (db.EnCours_0_1, db.EnCours_0_3, db.EnCours_0_4, db.EnCours_0_5) = (new Vector3(1, 2, 3), new Texture2D(2, 2), 7, true);
        // Current values go to the in-progress keys, then to slot 4 as ZDSave_4_n, with a
        // ZDSaveType_4_n key naming each value's type; textures are stored as textures.
        db.fcn_EnCours_ZDEnCours();
        db.fcn_ZDEnCours_ZDSave(4);
        Assert.Equal(("int", 7), (Store.ReadEncString("ZDSaveType_4_4"), Store.ReadEncInt("ZDSave_4_4", 0)));
        Assert.Equal(new Vector3(1, 2, 3), Store.ReadEncVector3("ZDSave_4_1"));
        Assert.True(Store.ReadEncBool("ZDSave_4_5", false));
        Assert.Equal(2, Store.ReadTexture2D("ZDSave_4_3").width);
        // fcn_ZDSave_ZDLoad copies slot 4 into the ZDLoad_1_n keys.
        db.fcn_ZDSave_ZDLoad(4);
        Assert.Equal(7, Store.ReadEncInt("ZDLoad_1_4", 0));
        Assert.Equal(2, Store.ReadTexture2D("ZDLoad_1_3").width);

        db.fcn_EnCours_ZDLoad();
        // The defaults are the zero vector, 3 and false.
        db.fcn_EnCoursDefaut_ZDLoad();
        Assert.Equal((Vector3.zero, 3, false), (db.EnCours_0_1, db.EnCours_0_4, db.EnCours_0_5));
        // fcn_ZDLoad_EnCours reads ZDLoad_0_4, so writing 9 there sets EnCours_0_4, and the
        // texture read back is still 2 wide.
        Store.WriteEnc("ZDLoad_0_4", 9);
        db.fcn_ZDLoad_EnCours();
        Assert.Equal(9, db.EnCours_0_4);
        Assert.Equal(2, db.EnCours_0_3.width);

        GameObject one = new GameObject("a") { tag = "Niveau_1" }, two = new GameObject("b") { tag = "Niveau_2" };
        (db.num_min_niveau, db.num_max_niveau) = (1, 1);
        // With minimum and maximum both 1, the Niveau_1 object is destroyed and the Niveau_2 one
        // is kept. Object.Destroy takes effect at the end of the frame, hence the frame before the
        // checks, and Unity's == reports a destroyed object as null.
        db.fcn_Detroy_Niveaux_Sup();
        Host.Frame();
        Assert.True(one == null);
        Assert.False(two == null);
    }

    [Fact]
    public void GestionZDataBase1And2CopyTheirVariablesTheSameWay()
    {
        // dynamic lets one body drive both types, which expose the same member names.
        void RoundTrip(dynamic db, int slot, Vector3 position)
        {
            (db.EnCours_1_1, db.EnCours_1_3, db.EnCours_1_4) = (position, new Texture2D(3, 1), true);
            db.fcn_EnCours_ZDEnCours();
            db.fcn_ZDEnCours_ZDSave(slot);
            Assert.Equal(position, Store.ReadEncVector3("ZDSave_" + slot + "_1"));
            db.fcn_EnCoursDefaut_ZDLoad();
            Assert.Equal(Vector3.zero, (Vector3)db.EnCours_1_1);
            db.fcn_ZDSave_ZDLoad(slot);
            db.fcn_ZDLoad_EnCours();
            Assert.Equal((position, true, 3), ((Vector3)db.EnCours_1_1, (bool)db.EnCours_1_4, (int)db.EnCours_1_3.width));
        }
        RoundTrip(Add<Gestion_ZDataBase_1>("ZD1"), 6, new Vector3(0, 1, 0));
        var two = Add<Gestion_ZDataBase_2>("ZD2");
        RoundTrip(two, 7, new Vector3(2, 0, 0));
        GameObject level = new GameObject("c") { tag = "Niveau_1" };
        // No level range is set on this instance, yet the Niveau_1 object is destroyed after the
        // frame.
        two.fcn_Detroy_Niveaux_Sup();
        Host.Frame();
        Assert.True(level == null);
    }
}
