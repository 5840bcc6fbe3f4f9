// Inside the LEM: alarm switches, close-ups, handbook and telescope.
using System.Linq;
using UnityEngine;
using Xunit;

public class LemTests : SceneTest
{
    LemScene lem;
    alarmes_T1 alarms;
    Alarme_Inter alarmSwitch;
    BeaconLight_1 beacon;
    AudioSource gyro;
    GameObject red, green;
    /// <summary>
    /// Slot 0 is unused, so switches[i] matches the "Inter_" + i name.
    /// </summary>
    readonly GameObject[] switches = new GameObject[10];
    /// <summary>
    /// The clips are separate objects so that Assert.Same can tell which alarm sound the gyro
    /// holds.
    /// </summary>
    readonly AudioClip three = Host.Clip("3 sons", 1f), two = Host.Clip("2 sons", 1f), one = Host.Clip("1 son", 1f), wrong = Host.Clip("erreur", 0.2f);

    /// <summary>
    /// When flags are passed, SAV mode and one ZD_SAV_Enigme_N entry per flag are stored before the
    /// scene exists. For example, BuildAlarms(0, 1) stores Enigme_0 and Enigme_1. With no flags,
    /// the level starts fresh.
    /// </summary>
    void BuildAlarms(params int[] solvedFlags)
    {
        if (solvedFlags.Length > 0)
        {
            Store.WriteEnc("ZD_MODE", "SAV");
            foreach (int f in solvedFlags) Store.WriteEnc("ZD_SAV_Enigme_" + f, true);
        }
        lem = new LemScene();
        alarms = Add<alarmes_T1>("Tableau_Alarmes");
        alarmSwitch = Make("Alarme_ONOFF", typeof(BoxCollider), typeof(Alarme_Inter)).GetComponent<Alarme_Inter>();
        var gyroObject = Make("Gyro", typeof(AudioSource), typeof(BeaconLight_1));
        // The reflektor is a child of the gyro object, which is how the beacon test finds it by
        // name.
        var reflektor = Make("reflektor", typeof(Renderer), typeof(Light));
        reflektor.transform.parent = gyroObject.transform;
        (gyro, beacon) = (gyroObject.audio, gyroObject.GetComponent<BeaconLight_1>());
        gyro.clip = three;
        (red, green) = (Make("Voyant_Rouge", typeof(Renderer)), Make("Voyant_Vert", typeof(Renderer)));
        var manager = Add<Inters_Gestion_1>("Inters");
        var speaker = Add<AudioSource>("Son_Inters");
        for (int i = 1; i <= 9; i++)
        {
            switches[i] = Make("Inter_" + i, typeof(BoxCollider), typeof(Inter_Action_1));
            var action = switches[i].GetComponent<Inter_Action_1>();
            (action.Inters_Objet, action.Son_Objet, action.Inter_Nom, action.Son_Inter_Erreur) = (manager.gameObject, speaker.gameObject, "I" + i, wrong);
        }
        (manager.Alarmes_T1_Objet, manager.Alarme_ONOFF_Objet, manager.Gyro_Objet, manager.Alarme_2sons, manager.Alarme_1son) = (alarms.gameObject, alarmSwitch.gameObject, gyroObject, two, one);
        (manager.Tel_Voyant_Rouge_Objet, manager.Tel_Voyant_Vert_Objet, manager.Ecran_lentille, manager.Gestion_Niveau_1_Objet, manager.Ecran_PWd_Mat) =
            (red, green, lem.Lens.transform, lem.Level.transform, new Material { name = "PWd" });
        (manager.Inter1_Objet, manager.Inter2_Objet, manager.Inter3_Objet, manager.Inter4_Objet, manager.Inter5_Objet, manager.Inter6_Objet, manager.Inter7_Objet, manager.Inter8_Objet, manager.Inter9_Objet) =
            (switches[1], switches[2], switches[3], switches[4], switches[5], switches[6], switches[7], switches[8], switches[9]);
        (manager.Inter1_Nom, manager.Inter2_Nom, manager.Inter3_Nom, manager.Inter4_Nom, manager.Inter5_Nom, manager.Inter6_Nom, manager.Inter7_Nom, manager.Inter8_Nom, manager.Inter9_Nom) =
            ("I1", "I2", "I3", "I4", "I5", "I6", "I7", "I8", "I9");
        // This first frame runs start-up before the descent is marked over.
        Host.Frame();
        // The level is loaded and the descent is over: the alarm sounds.
        Application.LoadLevel(lem.Level.Index_Niveau);
        // Both flags are set, then one more frame lets the alarm start, which is why the gyro is
        // already playing in the tests.
        alarmSwitch.Alarme_Fin_Descente = alarmSwitch.Alarme_Active = true;
        Host.Frame();
    }

    void Press(params int[] order) { foreach (int i in order) Host.Click(switches[i]); }

    [Fact]
    public void TheRightSwitchesInOrderLowerTheAlarmsStageByStageUntilSolved()
    {
        BuildAlarms();
        Assert.True(gyro.isPlaying);
        Assert.Equal(3, alarms.Nb_Alarmes);
        // Switches 1 to 3 do not lower the count at once. After 1 second it drops to 2, the gyro
        // takes the two-sound clip and flag 0 is set.
        Press(1, 2, 3);
        Assert.Equal(3, alarms.Nb_Alarmes);
        Host.Run(1f);
        Assert.Equal(2, alarms.Nb_Alarmes);
        Assert.Same(two, gyro.clip);
        Assert.Equal(new[] { true, false, false, false }, lem.Level.ZD_ENC_Enigme);

        // Pressing 4 and then 6 leaves the count at 2. After 5 and 6 follow, it drops to 1.
        Press(4, 6);
        Host.Run(1.2f);
        Assert.Equal(2, alarms.Nb_Alarmes);
        Press(5, 6);
        Host.Run(1.2f);
        Assert.Equal(1, alarms.Nb_Alarmes);
        Assert.Same(one, gyro.clip);

        // With the last group, the count reaches 0 and flags 0 to 2 are set, while flag 3 stays
        // false. The red lamp goes black and the green one green, the gyro and beacon stop, the
        // lens unlocks the astronaut view and the telescope screen takes the PWd material.
        Press(7, 8, 9);
        Host.Run(1.2f);
        Assert.Equal(0, alarms.Nb_Alarmes);
        Assert.Equal(new[] { true, true, true, false }, lem.Level.ZD_ENC_Enigme);
        Assert.Equal((Color.black, Color.green), (red.renderer.material.color, green.renderer.material.color));
        Assert.False(gyro.isPlaying);
        Assert.False(beacon.Allumer_NOT_Eteindre_Gyro);
        Assert.True(lem.Lens.GetComponent<vues_telescope_1>().Vue_Astronaute_OK);
        Assert.Equal("PWd", lem.TelescopeView.renderer.material.name);
    }

    [Fact]
    public void ASwitchOfAnotherGroupPlaysTheErrorSound()
    {
        BuildAlarms();
        // Switch 4 is pressed while the first stage is active, so the error clip is loaded into
        // Son_Inters.
        Press(4);
        Assert.Same(wrong, GameObject.Find("Son_Inters").audio.clip);
        Press(1, 2, 3);
        Host.Run(1f);
        Assert.Equal(2, alarms.Nb_Alarmes);
        Press(1);
        // Switch 1 belongs to a group that is already solved, so pressing it again now ends in the
        // error clip, which is the last entry in Host.Played.
        Assert.Contains(wrong, Host.Played.Skip(Host.Played.Count - 1));
    }

    [Fact]
    public void ALevelStartedWithSavedFlagsResumesAtItsStage()
    {
        // Flags 0 and 1 are saved, so the level resumes at its third stage: one alarm left with
        // the one-sound clip.
        BuildAlarms(0, 1);
        Host.Run(1.2f);
        Assert.Equal(1, alarms.Nb_Alarmes);
        Assert.Same(one, gyro.clip);
        Press(7, 8, 9);
        Host.Run(1.2f);
        Assert.Equal(0, alarms.Nb_Alarmes);
        Assert.True(lem.Level.ZD_ENC_Enigme[2]);
    }

    [Fact]
    public void AlarmSwitchTogglesTheAlarmAndTheBeaconTurnsAndLights()
    {
        BuildAlarms();
        // Two clicks switch the alarm off and then on again.
        Host.Click(alarmSwitch.gameObject);
        Assert.False(alarmSwitch.Alarme_Active);
        Host.Click(alarmSwitch.gameObject);
        Assert.True(alarmSwitch.Alarme_Active);
        Transform reflektor = beacon.transform.Find("reflektor");
        // At 90 a second, 0.5 seconds gives 45 degrees. Mathf.Repeat wraps the difference into 0
        // to 360 so that crossing 0 still reads 45, and the precision of 0 absorbs frame-step
        // rounding.
        beacon.Vitesse = 90f;
        float before = reflektor.localEulerAngles.y;
        Host.Run(0.5f);
        Assert.Equal(45f, Mathf.Repeat(reflektor.localEulerAngles.y - before, 360f), 0);
        Assert.True(reflektor.renderer.enabled && reflektor.GetComponent<Light>().enabled);
        // One frame after the flag is cleared, both the reflektor's renderer and its light are
        // off.
        beacon.Allumer_NOT_Eteindre_Gyro = false;
        Host.Frame();
        Assert.False(reflektor.renderer.enabled || reflektor.GetComponent<Light>().enabled);
    }

    [Fact]
    public void CloseUpsSwapTheCameraAndFreezeThenRestoreTheLook()
    {
        lem = new LemScene();
        Make("_Djemter_0", typeof(Curseur_Gestion_1));
        Camera closeUp = Add<Camera>("Gros_Plan");
        var alarmCamera = Make("Camera_Alarmes", typeof(Camera), typeof(Alarmes_CamRect_1)).camera;
        var inset = Make("Incrustation", typeof(Camera), typeof(Camera_Incustartion_Rect_1)).camera;
        // Set to 0.4 by 0.3 before the first frame. The frame is expected to multiply the width by
        // (1280/854)/(1024/768), about 1.1241, giving about 0.4496, and to leave the height alone.
        inset.rect = new Rect(0, 0, 0.4f, 0.3f);
        // dynamic resolves the shared field names at run time, so a misspelled name fails only
        // when the test runs. The alarm viewer takes Camera_Alarmes and the others take
        // Camera_GrosPlan.
        GameObject Viewer<T>(string name, Camera camera) where T : Component
        {
            var g = Make(name, typeof(BoxCollider), typeof(T));
            dynamic d = g.GetComponent<T>();
            (d.rst_Pers_Objet, d.rst_Pers_Cam_Objet) = (lem.Player, lem.PlayerCamera);
            if (typeof(T) == typeof(Alarmes_gros_plan)) d.Camera_Alarmes = camera; else d.Camera_GrosPlan = camera;
            return g;
        }
        var viewers = new[] { Viewer<PSW_gros_plan>("PSW", closeUp), Viewer<Alarmes_gros_plan>("Alarmes", alarmCamera), Viewer<selecteur_1>("Sel1", closeUp), Viewer<selecteur_2>("Sel2", closeUp) };
        Host.Frame();
        Assert.Equal(0.4f * (1280f / 854f) / (1024f / 768f), inset.rect.width, 4);
        Assert.Equal(0.3f, inset.rect.height);
        // For each viewer, the first click raises its camera to depth 100, drops first person to 0
        // and freezes the look. The second click reverses all three.
        foreach (var viewer in viewers)
        {
            Camera shown = viewer.name == "Alarmes" ? alarmCamera : closeUp;
            Host.Click(viewer);
            Assert.Equal((100f, 0f), (shown.depth, lem.FirstPerson.depth));
            Assert.True(lem.LookAfterMouseMove() == Quaternion.identity, viewer.name);
            Host.Click(viewer);
            Assert.Equal((0f, 100f), (shown.depth, lem.FirstPerson.depth));
            Assert.False(lem.LookAfterMouseMove() == Quaternion.identity, viewer.name);
        }
        // The same factor applied to 0.55 gives about 0.6183.
        Assert.Equal(0.55f * (1280f / 854f) / (1024f / 768f), alarmCamera.rect.width, 4);
    }

    [Fact]
    public void HandbookPowersChoosesABookAndTurnsPagesWithinItsBounds()
    {
        lem = new LemScene();
        Camera closeUp = Add<Camera>("Gros_Plan");
        GameObject board = Make("Tableau_Manuel", typeof(Renderer)), screen = Make("Ecran", typeof(Renderer));
        var speaker = Add<AudioSource>("Son");
        var power = Make("ON_OFF", typeof(BoxCollider), typeof(ON_OFF_1)).GetComponent<ON_OFF_1>();
        (power.Tableau_Manuel_Objet, power.Ecran_Objet, power.Audio_Source_Objet) = (board, screen, speaker.gameObject);
        (power.TabText_GNE_allume, power.TabText_GNE_eteind, power.TabText_sur_allume) = (new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1));
        var next = Make("Page_Droite", typeof(BoxCollider), typeof(pge_droite_1)).GetComponent<pge_droite_1>();
        var previous = Make("Page_Gauche", typeof(BoxCollider), typeof(pge_gauche_1)).GetComponent<pge_gauche_1>();
        // The pages are p0 to p2. NumMax_pge_Encours is 2, so page 2 is the last one that can be
        // reached.
        Texture2D[] pages = Enumerable.Range(0, 3).Select(i => new Texture2D(1, 1) { name = "p" + i }).ToArray();
        bout_GNX_1 Book(string name, string handbook)
        {
            var b = Make(name, typeof(BoxCollider), typeof(bout_GNX_1)).GetComponent<bout_GNX_1>();
            (b.rst_Pers_Objet, b.rst_Pers_Cam_Objet, b.Camera_GrosPlan, b.Tableau_Manuel_Objet, b.Audio_Source_Objet, b.Ecran_Objet) =
                (lem.Player, lem.PlayerCamera, closeUp, board, speaker.gameObject, screen);
            (b.ON_OFF_Objet, b.bouton_pg_droite_Objet, b.bouton_pg_gauche_Objet, b.HandBook_EnCours, b.NumMax_pge_Encours) = (power.gameObject, next.gameObject, previous.gameObject, handbook, 2);
            (b.Ecran_Text_GNX0, b.Ecran_Text_GNX1, b.Ecran_Text_GNX2) = (pages[0], pages[1], pages[2]);
            (b.TabText_GNX_al, b.TabText_GNX_et) = (new Texture2D(1, 1) { name = handbook + " al" }, new Texture2D(1, 1) { name = handbook + " et" });
            return b;
        }
        bout_GNX_1 gnd = Book("GND", "GND"), gnxc = Book("GNXC", "GNRC"), gne = Book("GNE", "GNE"), history = Book("HISTORY", "HISTORY");
        // Both page buttons use the same field names, so one dynamic loop wires them both.
        foreach (var p in new MonoBehaviour[] { next, previous })
        {
            dynamic d = p;
            (d.Bouton_GND_Objet, d.Bouton_GNXC_Objet, d.Bouton_GNE_Objet, d.Bouton_HISTORY_Objet, d.Ecran_Objet, d.Audio_Source_Objet) =
                (gnd.gameObject, gnxc.gameObject, gne.gameObject, history.gameObject, screen, speaker.gameObject);
        }
        (next.Objet_Pge_Gauche_1, previous.Objet_Pge_Droite_1) = (previous.gameObject, next.gameObject);
        var second = Make("GNE_2", typeof(BoxCollider), typeof(bout_GNX_2)).GetComponent<bout_GNX_2>();
        // The second button is tied to the GNE book and selects it when clicked.
        second.Bouton_Principal_Objet = gne.gameObject;
        Host.Frame();
        Assert.False(screen.renderer.enabled);

        // Selecting GNE resets the page to 0, shows the unpowered board texture, raises the
        // close-up camera and zeroes the body's horizontal sensitivity.
        Host.Click(second.gameObject);
        Assert.Equal(("GNE", 0), (power.HandBook, next.Num_Page_Encours));
        Assert.Equal("GNE et", board.renderer.material.mainTexture.name);
        Assert.Equal((100f, 0f), (closeUp.depth, lem.FirstPerson.depth));
        Assert.Equal(0f, lem.BodyLook.sensitivityX);
        // While the power is off, the next-page button does not advance.
        Host.Click(next.gameObject);
        Assert.Equal(0, next.Num_Page_Encours);

        Host.Click(power.gameObject);
        Assert.True(screen.renderer.enabled);
        Assert.Same(power.TabText_GNE_allume, board.renderer.material.mainTexture);
        // From page 0, three clicks go to 1, then 2, then stay at 2. Three clicks back return to 0
        // and stay there.
        for (int i = 0; i < 3; i++) Host.Click(next.gameObject);
        Assert.Equal((2, 2), (next.Num_Page_Encours, previous.Num_Page_Encours));
        Assert.Equal("p2", screen.renderer.material.mainTexture.name);
        for (int i = 0; i < 3; i++) Host.Click(previous.gameObject);
        Assert.Equal((0, 0), (next.Num_Page_Encours, previous.Num_Page_Encours));
        Assert.Equal("p0", screen.renderer.material.mainTexture.name);
        Host.Click(power.gameObject);
        Assert.False(screen.renderer.enabled);
        Assert.Same(power.TabText_GNE_eteind, board.renderer.material.mainTexture);
    }

    [Fact]
    public void TelescopeShowsItsViewsFrozenPlaysTheAstronautOnceUnlockedAndReturns()
    {
        lem = new LemScene();
        var swap = lem.AstronautView.GetComponent<texture_swap>();
        // Looping is turned off so the frame animation stops after a single pass.
        swap.Boucle = false;
        Host.Frame();
        // Before the unlock, the lens shows both views with CameraZero above first person, freezes
        // the look and does not start the animation.
        Host.Click(lem.Lens);
        Assert.Equal((1f, 0f), (lem.CameraZero.depth, lem.FirstPerson.depth));
        Assert.True(lem.TelescopeView.renderer.enabled && lem.AstronautView.renderer.enabled);
        Assert.True(lem.LookAfterMouseMove() == Quaternion.identity);
        Assert.False(swap.Depart);

        Host.Click(lem.TelescopeView);
        Assert.Equal((0f, 1f), (lem.CameraZero.depth, lem.FirstPerson.depth));
        Assert.False(lem.LookAfterMouseMove() == Quaternion.identity);

        // Once unlocked, the lens starts the animation, and within 0.5 seconds it stops on f2.
        lem.Lens.GetComponent<vues_telescope_1>().Vue_Astronaute_OK = true;
        Host.Click(lem.Lens);
        Assert.True(swap.Depart);
        Host.Run(0.5f);
        Assert.False(swap.Depart);
        Assert.Equal("f2", lem.AstronautView.renderer.material.mainTexture.name);
        // After returning and entering again, the animation does not restart.
        Host.Click(lem.TelescopeView);
        Host.Click(lem.Lens);
        Assert.False(swap.Depart);
    }
}
