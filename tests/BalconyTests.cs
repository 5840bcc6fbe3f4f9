// The balcony: the manhole (Rot_simple1), the chain exit (bouton_chaine with Rope2), the door
// (porte_balcon_1) and the zone script switch_collider_balcon_1.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh outside scene with Build, then drives it with Host frames, clicks, key
/// presses, axes and trigger messages sent to the player, and checks the state the balcony scripts
/// leave behind.
/// </summary>
public class BalconyTests : SceneTest
{
    OutsideScene outside;
    switch_collider_balcon_1 zones;

    /// <summary>
    /// With saved flags or a saved position it first writes a save slot: mode SAV, one Enigme flag
    /// per number, the position (the origin when only flags are given) and a fixed 90-degree turn
    /// about y. The settings name is written in every case, and Nom_Collider2 is set before
    /// Host.Frame runs the first frame.
    /// </summary>
    void Build(int[] savedFlags = null, Vector3? savedPosition = null)
    {
        if (savedFlags != null || savedPosition != null)
        {
            Store.WriteEnc("ZD_MODE", "SAV");
            foreach (int f in savedFlags ?? new int[0]) Store.WriteEnc("ZD_SAV_Enigme_" + f, true);
            Store.WriteEnc("ZD_SAV_LocalPosition", savedPosition ?? Vector3.zero);
            Store.WriteEnc("ZD_SAV_LocalRotation", new Vector3(0, 90, 0));
        }
        Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        outside = new OutsideScene(typeof(switch_collider_balcon_1), typeof(MouseLook_Mick), "Zone_LEM_Allume", "Zone_LEM_Eteind");
        zones = (switch_collider_balcon_1)outside.Zones;
        zones.Nom_Collider2 = "Descente_Chaine";
        Host.Frame();
    }

    /// <summary>
    /// Enter and Exit each make a new trigger object, so an Exit hands the player a different
    /// collider from its Enter, with only the name in common.
    /// </summary>
    static GameObject Trigger(string name) => Make(name, typeof(BoxCollider));
    void Enter(string name) => Host.Send(outside.Player, "OnTriggerEnter", Trigger(name).collider);
    void Exit(string name) => Host.Send(outside.Player, "OnTriggerExit", Trigger(name).collider);

    [Fact]
    public void FacingTheManholeTheLookTriggerSwitchesCameraAndFreezesTheLookUntilExit()
    {
        Build();
        // The player camera starts at depth 1; after the look trigger the manhole camera holds
        // depth 1 and the player camera 0, so the manhole view draws on top.
        Assert.Equal(1f, outside.PlayerCamera.camera.depth);
        Enter("detection_regard_1a");
        Assert.Equal((1f, 0f), (outside.ManholeCamera.camera.depth, outside.PlayerCamera.camera.depth));
        Assert.True(zones.Validation_Var);
        // A horizontal sensitivity of 0 is the frozen look; after the exit it must be back at 5.
        Assert.Equal(0f, outside.BodyLook.sensitivityX);
        Exit("detection_regard_1a");
        Assert.Equal(1f, outside.PlayerCamera.camera.depth);
        Assert.Equal(5f, outside.BodyLook.sensitivityX);
        Assert.False(zones.Validation_Var);

        // Turned half round about y, the player enters the other look trigger and Validation_Var
        // stays false; Host.Frame runs first so the scripts see the new rotation.
        outside.Player.transform.rotation = Quaternion.Euler(0, 180, 0);
        Host.Frame();
        Enter("detection_regard_1b");
        Assert.False(zones.Validation_Var);
    }

    [Fact]
    public void TheManholeTurnsOnlyWhileValidatedWithinItsLimitsAndFallsBack()
    {
        Build();
        var manhole = outside.Manhole;
        manhole.GetComponent<Rot_simple1>().tombe_pas_max = true;
        // Pointing and dragging before the look trigger has been entered must leave the manhole at
        // 0.
        Host.PointAt(manhole);
        Host.Press(0);
        Host.SetAxis("Mouse Y", 5f);
        Host.Run(0.2f);
        Assert.Equal(0f, manhole.transform.localEulerAngles.x);
        Host.Release(0);
        Host.Frame();

        // The player looks back at the manhole, whose trigger then freezes the look.
        Host.SetAxis("Mouse Y", 0f);
        // The camera pitch is reset so that the later check for a camera pitch of 0 shows the
        // frozen look and not a leftover angle.
        outside.PlayerCamera.transform.localRotation = Quaternion.identity;
        Host.Frame();
        Enter("detection_regard_1a");
        Host.SetAxis("Mouse Y", 0.5f);
        Host.Press(0);
        Host.Run(0.2f);
        // Mouse Y 0.5 held for 0.2 s must bring the manhole to 50 degrees (checked to one
        // decimal), while the frozen camera does not pitch.
        Assert.Equal(50f, manhole.transform.localEulerAngles.x, 1);
        Assert.Equal(0f, outside.PlayerCamera.transform.localEulerAngles.x);
        Host.SetAxis("Mouse Y", 0f);
        Host.Release(0);
        Host.Frame();
        // Once released, the manhole falls back to 0 and the fall clip has played.
        Assert.Equal(0f, manhole.transform.localEulerAngles.x, 1);
        Assert.Contains(Host.Played, c => c.name == "chute regard");

        // Presses, drags for 0.2 s, zeroes the axis and, unless asked not to, releases before one
        // more frame, so a held turn can be checked before it falls back.
        void Turn(float mouseY, bool release = true)
        {
            Host.Press(0);
            Host.SetAxis("Mouse Y", mouseY);
            Host.Run(0.2f);
            Host.SetAxis("Mouse Y", 0f);
            if (release) Host.Release(0);
            Host.Frame();
        }
        Turn(0.5f, release: false);
        Assert.Equal(50f, manhole.transform.localEulerAngles.x, 1);
        // A drag of 20 stops at the 90-degree limit.
        Turn(20f);
        Assert.Equal(90f, manhole.transform.localEulerAngles.x, 1);
        // Ferme_Regard puts the manhole back to 0 directly, and a held turn afterwards reaches 50
        // again.
        manhole.GetComponent<Rot_simple1>().Ferme_Regard();
        Assert.Equal(0f, manhole.transform.localEulerAngles.x, 1);
        Turn(0.5f, release: false);
        Assert.Equal(50f, manhole.transform.localEulerAngles.x, 1);
    }

    [Fact]
    public void TheChainButtonRunsTheChainOutWhenTheLightsAreRedAndTheLeverIsAtItsStart()
    {
        Build();
        // Before the chain is out, A sits at world (0, 99, 0).
        Assert.Equal(new Vector3(0, 99, 0), GameObject.Find("A").transform.position);
        outside.Light2.renderer.material = outside.Off;
        // With the second light off, a click leaves the chain where it was for a whole second.
        Host.Click(outside.Chain);
        Host.Run(1f);
        Assert.Equal(0f, outside.Chain.transform.localPosition.x);

        // With the light red, the click starts the sequence: chain at x = 1 after 0.6 s, links at
        // z = 2 after 1.2 s more, and after another 1.2 s the end state checked below.
        outside.Light2.renderer.material = outside.Red;
        Host.Click(outside.Chain);
        Assert.Contains(Host.Played, c => c.name == "molette");
        Host.Run(0.6f);
        Assert.Equal(1f, outside.Chain.transform.localPosition.x, 3);
        Host.Run(1.2f);
        Assert.Equal(2f, outside.Links.transform.localPosition.z, 3);
        Assert.Contains(Host.Played, c => c.name == "chaine");
        Host.Run(1.2f);
        var button = outside.Chain.GetComponent<bouton_chaine>();
        // The end state: chain out, the first Enigme flag set, the rope's B end freed, A moved to
        // local (0, 5, 0), the first light off and the barrier turned into a trigger so it no
        // longer blocks.
        Assert.True(button.Chaine_Sortie);
        Assert.True(outside.Level.ZD_ENC_Enigme[0]);
        Assert.False(outside.Rope.isPointBRestrained);
        Assert.Equal(new Vector3(0, 5, 0), GameObject.Find("A").transform.localPosition);
        Assert.Same(outside.Off, outside.Light1.renderer.material);
        Assert.True(outside.Barrier.collider.isTrigger);
    }

    [Fact]
    public void ALevelStartedWithTheChainOutBeginsWithTheBarrierOpenAndThePlayerAtItsSavedPlace()
    {
        // With flag 0 saved, the scene must start as the chain test ends, with the player at the
        // saved (3, 60, 4) and the saved 90-degree turn about y.
        Build(savedFlags: new[] { 0 }, savedPosition: new Vector3(3, 60, 4));
        Assert.True(outside.Chain.GetComponent<bouton_chaine>().Chaine_Sortie);
        Assert.True(outside.Barrier.collider.isTrigger);
        Near(new Vector3(3, 60, 4), outside.Player.transform.localPosition);
        Assert.Equal(90f, outside.Player.transform.eulerAngles.y, 1);
        // Facing the manhole again, the look trigger no longer validates and a drag leaves the
        // manhole shut.
        outside.Player.transform.localRotation = Quaternion.identity;
        Enter("detection_regard_1a");
        Assert.False(zones.Validation_Var);
        Host.PointAt(outside.Manhole);
        Host.Press(0);
        Host.SetAxis("Mouse Y", 1f);
        Host.Run(0.2f);
        Assert.Equal(0f, outside.Manhole.transform.localEulerAngles.x);
    }

    [Fact]
    public void TheBalconyDoorOpensFromTheThresholdOnly()
    {
        Build();
        var door = Make("p_grande_tour_porte_porte", typeof(AudioSource));
        // Nothing passes these objects to the opener, so they are linked to it only by their
        // names; the end objects' angles give the open pose, 100 degrees for the door and 45 for
        // the handle.
        var doorEnd = new GameObject("p_grande_tour_porte_arrivee");
        doorEnd.transform.localEulerAngles = new Vector3(0, 100, 0);
        var handle = new GameObject("p_grande_tour_porte_poignee");
        var handleEnd = new GameObject("p_grande_tour_porte_poignee_arrivee");
        handleEnd.transform.localEulerAngles = new Vector3(0, 45, 0);
        var opener = Make("Porte_Balcon", typeof(BoxCollider), typeof(porte_balcon_1)).GetComponent<porte_balcon_1>();
        (opener.Frst_Person_Objet, opener.Porte_Son, opener.Duree_s) = (outside.Player, Host.Clip("porte", 1f), 1f);
        Host.Frame();
        // Clicked off the threshold, the door must still be shut after 1.2 s.
        Host.Click(opener.gameObject);
        Host.Run(1.2f);
        Assert.Equal(0f, door.transform.localEulerAngles.y);

        Enter("p_grande_tour_porte_seuil_collider");
        Assert.True(zones.Sur_Seuil_Porte);
        Host.Click(opener.gameObject);
        Assert.Contains(opener.Porte_Son, Host.Played);
        // With Duree_s at 1 s and the end at 100 degrees, the ranges expect about half open at 0.5
        // s and nearly open at 0.96 s, then the same path back to shut.
        Host.Run(0.5f);
        Assert.InRange(door.transform.localEulerAngles.y, 40f, 60f);
        Host.Run(0.46f);
        Assert.InRange(door.transform.localEulerAngles.y, 95f, 100f);
        Assert.InRange(handle.transform.localEulerAngles.y, 42f, 45f);
        Host.Run(0.5f);
        Assert.InRange(door.transform.localEulerAngles.y, 40f, 60f);
        Host.Run(0.6f);
        Assert.Equal(0f, door.transform.localEulerAngles.y, 1);
        Assert.Equal(0f, handle.transform.localEulerAngles.y, 1);
        Exit("p_grande_tour_porte_seuil_collider");
        Assert.False(zones.Sur_Seuil_Porte);
    }

    [Fact]
    public void LandingWalkingRunningAndTheChainDescentFollowTheController()
    {
        Build();
        var controller = outside.Player.GetComponent<CharacterController>();
        // Setting isGrounded on the controller counts as a landing, so the first frame plays the
        // chute clip.
        controller.isGrounded = true;
        Host.Frame();
        Assert.Equal("chute", outside.Player.audio.clip.name);
        Host.Run(1.1f);
        // After 1.1 s more, speed 5 must select the walk clip and speed 20 the run clip.
        controller.velocity = new Vector3(5, 0, 0);
        Host.Frame();
        Assert.Equal("marche", outside.Player.audio.clip.name);
        Assert.True(outside.Player.audio.isPlaying);
        controller.velocity = new Vector3(20, 0, 0);
        Host.Frame();
        Assert.Equal("course", outside.Player.audio.clip.name);

        // Descente_Chaine, the name Build gave Nom_Collider2, starts the descent: breathing plays,
        // local y passes 30 to 40 at 1.5 s and settles at 20 after 3.1 s.
        Enter("Descente_Chaine");
        Assert.True(outside.Respiration.audio.isPlaying);
        Host.Run(1.5f);
        Assert.InRange(outside.Player.transform.localPosition.y, 30f, 40f);
        Host.Run(1.6f);
        Assert.Equal(20f, outside.Player.transform.localPosition.y, 2);
    }

    [Fact]
    public void FallingFromTheChainFadesOutAndLoadsTheNextLevel()
    {
        Build();
        var loaded = new System.Collections.Generic.List<int>();
        // The loader records each requested index, so the final check also proves that exactly one
        // load was asked for.
        Host.LevelLoader = (index, name) => loaded.Add(index);
        Store.WriteEnc("ZD_Niveau_EnCours", "Niveau_2");
        Enter("First Person Chute");
        // Entering the fall trigger sets the second Enigme flag at once; after 2.2 s the fade
        // camera is on, the mode is ENT and level 19 (2 * 3 + 13) was loaded.
        Assert.True(outside.Level.ZD_ENC_Enigme[1]);
        Host.Run(2.2f);
        Assert.True(outside.Menu.CameraZero.enabled);
        Assert.Equal("ENT", Store.ReadEncString("ZD_MODE"));
        Assert.Equal(new[] { 2 * 3 + 13 }, loaded);
    }

    [Fact]
    public void EscapeSavesFadesToTheMenuAndTheReturnRestoresThePlayer()
    {
        Build();
        outside.Player.transform.localPosition = new Vector3(1, 2, 3);
        // One frame after Escape, the position (1, 2, 3) and level 1 are saved, before any fade
        // has run.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(new Vector3(1, 2, 3), Store.ReadEncVector3("ZD_SAV_LocalPosition"));
        Assert.Equal(1, Store.ReadEncInt("ZD_SAV_Niveau", 0));
        Host.Run(2.2f);
        Assert.True(outside.Menu.MenuCamera.enabled);
        Assert.True(outside.Menu.Plane.renderer.enabled);
        // While the menu shows, Validation_Var is true; 3.5 s after clicking Return, the player
        // camera, the free look and a sensitivity of 5 are back.
        Assert.True(zones.Validation_Var);
        Host.Click(outside.Menu.Return);
        Host.Run(3.5f);
        Assert.True(outside.PlayerCamera.camera.enabled);
        Assert.False(zones.Validation_Var);
        Assert.Equal(5f, outside.BodyLook.sensitivityX);
    }
}
