// Leaving the level (Detection_Orientation_Perso, Detection_Sortie).
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Build assembles the lem scene with lights, door, keypad, a door detector aimed at a point 10
/// ahead and an exit trigger. loaded collects every level index the harness is asked to load, so an
/// empty list means no level change.
/// </summary>
public class ExitTests : SceneTest
{
    LemScene lem;
    Detection_Orientation_Perso orientation;
    GameObject signal, trigger;
    readonly List<int> loaded = new List<int>();

    void Build(bool codeSaved = false, bool testOrientation = false)
    {
        // codeSaved writes mode SAV with ZD_SAV_Enigme_3 set to true. SORTIE is expected only with
        // that, or with Tester_Orientation.
        if (codeSaved) { Store.WriteEnc("ZD_MODE", "SAV"); Store.WriteEnc("ZD_SAV_Enigme_3", true); }
        lem = new LemScene();
        Make("_a_lumiere appoint_0", typeof(Light));
        Make("_a_Soleil_0", typeof(Light));
        Make("dome_exterieur");
        Make("_o_Charger_Niveaux_0", typeof(Charger_Niveau_1));
        Host.LevelLoader = (index, name) => loaded.Add(index);
        var door = new GameObject("Porte");
        door.AddComponent<porte_LEM_1>().Porte_Objet = Make("P1", typeof(Renderer)).transform;
        door.AddComponent<porte_LEM_2>().Porte_Objet = Make("P2", typeof(Renderer)).transform;
        // Start and end of both door parts are the door's own transform, so a door move has no
        // distance to cover.
        door.GetComponent<porte_LEM_1>().Porte_Depart_Objet = door.GetComponent<porte_LEM_1>().Porte_Arrivee_Objet = door.transform;
        door.GetComponent<porte_LEM_2>().Porte_Depart_Objet = door.GetComponent<porte_LEM_2>().Porte_Arrivee_Objet = door.transform;
        var keypad = Add<ON_OFF_pwd>("ON_OFF");
        (keypad.Tableau_Alarmes, keypad.Porte_Objet, keypad.Gestion_Niveau_1_Objet) = (Make("Alarmes", typeof(alarmes_T1)), door.transform, lem.Level.transform);

        signal = Make("Signal", typeof(Renderer));
        var pointed = new GameObject("Sortie_Visee").transform;
        pointed.position = new Vector3(0, 0, 10);
        var detection = Make("Detection_Porte", typeof(Renderer), typeof(BoxCollider), typeof(Detection_Orientation_Perso));
        orientation = detection.GetComponent<Detection_Orientation_Perso>();
        (orientation.Frst_Person_Camera, orientation.A_Pointer_Objet, orientation.Pwd_Verif_Objet, orientation.Signalisation_Objet, orientation.Tester_Orientation) =
            (lem.FirstPerson, pointed, keypad.gameObject, signal, testOrientation);
        // Two one-pixel frames give the signal a texture to show.
        orientation.frames = new[] { new Texture2D(1, 1) { name = "s0" }, new Texture2D(1, 1) { name = "s1" } };
        trigger = Make("Sortie", typeof(BoxCollider), typeof(Detection_Sortie));
        var exit = trigger.GetComponent<Detection_Sortie>();
        (exit.Detection_Porte_Objet, exit.Frst_Person_Camera_Objet, exit.Gestion_Niveau_1_Objet) = (detection, lem.PlayerCamera, lem.Level.transform);
        Host.Frame();
    }

    [Fact]
    public void FacingTheDoorAfterTheCodeEntersExitModeAndTheTriggerLoadsTheNextLevel()
    {
        // Turned 90° aside the player leaves SORTIE off. With identity rotation it faces +z,
        // toward the point at (0, 0, 10), which turns SORTIE on and textures the signal.
        Build(codeSaved: true);
        lem.Player.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Frame();
        Assert.False(orientation.SORTIE);
        lem.Player.transform.rotation = Quaternion.identity;
        Host.Frame();
        Assert.True(orientation.SORTIE);
        Assert.NotNull(signal.renderer.material.mainTexture);

        // Entering with the detector's collider starts a fade within 1 s. 1.2 s later camera zero
        // is on and the first-person camera off, the mode is written back as ENT, and exactly one
        // level, index 2 · 2 + 13 = 17, is requested.
        Host.Send(trigger, "OnTriggerEnter", orientation.collider);
        Host.Run(1f);
        Assert.True(lem.Fade.InProgress);
        Host.Run(1.2f);
        Assert.True(lem.CameraZero.enabled);
        Assert.False(lem.FirstPerson.enabled);
        Assert.Equal("ENT", Store.ReadEncString("ZD_MODE"));
        Assert.Equal(new[] { 2 * 2 + 13 }, loaded);
    }

    [Fact]
    public void WithoutTheCodeNothingHappensAndWithTesterOrientationTheExitModeIsSet()
    {
        // Without the saved code SORTIE stays off, and the trigger loads nothing within 2.5 s.
        Build();
        Host.Frame();
        Assert.False(orientation.SORTIE);
        Host.Send(trigger, "OnTriggerEnter", orientation.collider);
        Host.Run(2.5f);
        Assert.Empty(loaded);

        Restart();
        // Tester_Orientation sets the exit mode without the code. With Debug_SOR, a foreign
        // collider still loads nothing, while the detector's collider writes SOR and requests one
        // level.
        Build(testOrientation: true);
        trigger.GetComponent<Detection_Sortie>().Debug_SOR = true;
        Host.Frame();
        Assert.True(orientation.SORTIE);
        Host.Send(trigger, "OnTriggerEnter", Make("Autre", typeof(BoxCollider)).collider);
        Host.Run(2.5f);
        Assert.Empty(loaded);
        Host.Send(trigger, "OnTriggerEnter", orientation.collider);
        Host.Run(2.5f);
        Assert.Equal("SOR", Store.ReadEncString("ZD_MODE"));
        Assert.Single(loaded);
    }
}
