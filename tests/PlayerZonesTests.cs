// The player's zone scripts switch_collider_1 and switch_collider_chemin_de_ronde_1.
using UnityEngine;
using Xunit;

public class PlayerZonesTests : SceneTest
{
    OutsideScene outside;
    CharacterController controller;

    /// <summary>
    /// Writes the settings name before the scene is built, then creates the outside scene with the
    /// zone script T and the look type. It adds one renderer object per zone, tagged with the
    /// zone's name, so Shown can tell whether the script made it visible. One frame runs before the
    /// script is returned.
    /// </summary>
    T Build<T>(System.Type look, params string[] zones) where T : MonoBehaviour
    {
        Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        outside = new OutsideScene(typeof(T), look, zones);
        controller = outside.Player.GetComponent<CharacterController>();
        foreach (var zone in zones) Make(zone + "_objet", typeof(Renderer)).tag = zone;
        Host.Frame();
        return (T)outside.Zones;
    }

    /// <summary>
    /// Each call makes a new collider object, so Exit does not reuse Enter's object, and the
    /// scripts can match the two only by name.
    /// </summary>
    static GameObject Trigger(string name) => Make(name, typeof(BoxCollider));
    void Enter(string name) => Host.Send(outside.Player, "OnTriggerEnter", Trigger(name).collider);
    void Exit(string name) => Host.Send(outside.Player, "OnTriggerExit", Trigger(name).collider);
    static bool Shown(string zone) => GameObject.Find(zone + "_objet").renderer.enabled;
    /// <summary>
    /// Null while the player's source is silent; otherwise the name of its clip.
    /// </summary>
    string Playing => outside.Player.audio.isPlaying ? outside.Player.audio.clip.name : null;

    [Fact]
    public void SwitchCollider1FixesTheLookShowsZonesAndPlaysTheGroundSounds()
    {
        var zones = Build<switch_collider_1>(typeof(MouseLook), "Zone_LEM_Allume", "Zone_LEM_Eteind", "Zone_Chemin_de_Ronde_Allume");
        (zones.Nom_Collider6, zones.Regard_AngleX, zones.Regard_AngleY) = ("Zone_6", 220f, -10f);
        // After the first frame the unlit zone is hidden.
        Assert.False(Shown("Zone_LEM_Eteind"));
        // Entering this trigger fixes both look limits at Regard_AngleX and Regard_AngleY and
        // raises the manhole camera's depth. Leaving restores the wide limits of -360 and 60.
        Enter("detection_regard_1a");
        Assert.Equal((220f, 220f, -10f, -10f), (outside.BodyLook.minimumX, outside.BodyLook.maximumX, outside.HeadLook.minimumY, outside.HeadLook.maximumY));
        Assert.Equal(1f, outside.ManholeCamera.camera.depth);
        Exit("detection_regard_1a");
        Assert.Equal((-360f, 60f), (outside.BodyLook.minimumX, outside.HeadLook.maximumY));

        // Nom_Collider6 was set to "Zone_6", so entering that trigger shows the lit zone; a frame
        // has to pass before the renderer changes.
        Enter("Zone_6");
        Host.Frame();
        Assert.True(Shown("Zone_LEM_Allume"));
        Enter("Zone_Chemin_de_Ronde_Allume");
        Host.Frame();
        Assert.True(Shown("Zone_Chemin_de_Ronde_Allume"));
        // Roseaux is hidden only while the player is inside Sphere_visu.
        Enter("Sphere_visu");
        Host.Frame();
        Assert.False(GameObject.Find("Roseaux").renderer.enabled);
        Exit("Sphere_visu");
        Host.Frame();
        Assert.True(GameObject.Find("Roseaux").renderer.enabled);
        Enter("son_collider_03");
        Assert.True(GameObject.Find("Porte_Shield_03").audio.isPlaying);
        Exit("son_collider_03");
        Assert.False(GameObject.Find("Porte_Shield_03").audio.isPlaying);

        (controller.isGrounded, controller.velocity) = (true, new Vector3(16, 0, 0));
        // Grounded at speed 16, the footsteps play "marche"; on Surface_visible they switch to
        // "eau" within two frames.
        Host.Frame();
        Assert.Equal("marche", Playing);
        Enter("Surface_visible");
        Host.Frame();
        Host.Frame();
        Assert.Equal("eau", Playing);
        // Moving the under-water child down to y -5 switches the sound to "sous l'eau".
        zones.GetComponentInChildren(typeof(trou_d_eau_sous_l_eau)).transform.position = new Vector3(0, -5, 0);
        Host.Frame();
        Host.Frame();
        Assert.Equal("sous l'eau", Playing);
    }

    [Fact]
    public void SwitchCollider1ChainFallPushOfTheGlassAndEscape()
    {
        var zones = Build<switch_collider_1>(typeof(MouseLook), "Zone_LEM_Allume", "Zone_LEM_Eteind");
        // The fall trigger sets ZD_ENC_Enigme[1] on the level and plays "chute".
        Enter("First Person Chute");
        Assert.True(outside.Level.ZD_ENC_Enigme[1]);
        Assert.Equal("chute", Playing);

        var glass = Make("Verre", typeof(Rigidbody), typeof(BoxCollider));
        (glass.tag, glass.rigidbody.useGravity) = ("verre_lampe", false);
        // Gravity is off on the glass, so a positive z velocity can come only from the push the
        // hit gives.
        Host.Send(outside.Player, "OnControllerColliderHit", new ControllerColliderHit { collider = glass.collider });
        Host.Frame();
        Assert.True(glass.rigidbody.velocity.z > 0f);

        outside.Player.transform.localPosition = new Vector3(0, 10, 0);
        // F2 saves a position 20 units above the player, so (0,10,0) is stored as (0,30,0); the
        // menu plane is shown 2.2 seconds later.
        Host.Key(KeyCode.F2);
        Host.Frame();
        Assert.Equal(new Vector3(0, 30, 0), Store.ReadEncVector3("ZD_SAV_LocalPosition"));
        Host.Run(2.2f);
        Assert.True(outside.Menu.Plane.renderer.enabled);
        // Returning from the menu clears Validation_Var once 3.5 seconds have passed.
        Host.Click(outside.Menu.Return);
        Host.Run(3.5f);
        Assert.False(zones.Validation_Var);

        // Running long enough starts the panting; the chain descent then plays its sound once.
        (controller.isGrounded, controller.velocity, zones.Temps_Haletement) = (true, new Vector3(16, 0, 0), 0.1f);
        Host.Run(0.2f);
        Assert.True(outside.Respiration.audio.isPlaying);
        controller.velocity = Vector3.zero;
        Host.Frame();
        Enter(zones.Nom_Collider3);
        Host.Run(3.5f);
        Assert.False(outside.Respiration.audio.isPlaying);
    }

    [Fact]
    public void CheminDeRondeTeleportsPlaysItsGroundSoundsAndFindsTheDesert()
    {
        var zones = Build<switch_collider_chemin_de_ronde_1>(typeof(MouseLook_Dorberex),
            "Zone_Chemin_Arrivee_Allume", "Zone_Chemin_Arrivee_Eteind", "Zone_Chemin_Desert_Allume", "Zone_Chemin_Desert_Eteind");
        zones.Musique_Desert = Host.Clip("desert", 2f);
        zones.TelepSound = Host.Clip("telep", 1f);
        Assert.False(Shown("Zone_Chemin_Arrivee_Eteind"));
        // From y 150, Telep_1_2 moves the player down to 120, plays its clip and disables
        // shield_collider_06b. The 1.1-second run lets the 1-second clip finish.
        outside.Player.transform.position = new Vector3(0, 150, 0);
        Enter("Telep_1_2");
        Assert.Equal(new Vector3(0, 120, 0), outside.Player.transform.position);
        Assert.Equal("telep", Playing);
        Assert.False(GameObject.Find("shield_collider_06b").collider.enabled);
        Host.Run(1.1f);

        (controller.isGrounded, controller.velocity) = (true, new Vector3(8, 0, 0));
        // Speed 8 gives "marche" and speed 20 gives "course", which is also the last clip played.
        Host.Run(0.1f);
        Assert.Equal("marche", Playing);
        controller.velocity = new Vector3(20, 0, 0);
        Host.Frame();
        Assert.Equal("course", Playing);
        Assert.Equal("course", Host.Played[^1].name);
        Enter("Surface_visible");
        Host.Frame();
        Assert.Equal("eau", Playing);
        Exit("Surface_visible");

        // At y 30 the desert music plays, and on the next frame the lit desert zone is shown and
        // the unlit one hidden.
        outside.Player.transform.position = new Vector3(0, 30, 0);
        Host.Frame();
        Assert.Equal("desert", Playing);
        Host.Frame();
        Assert.True(Shown("Zone_Chemin_Desert_Allume"));
        Assert.False(Shown("Zone_Chemin_Desert_Eteind"));
    }

    [Fact]
    public void CheminDeRondeSavesAboveTheGroundOnEscapeAndTheGlassReleasesTheGecko()
    {
        var zones = Build<switch_collider_chemin_de_ronde_1>(typeof(MouseLook_Dorberex), "Zone_Chemin_Arrivee_Allume", "Zone_Chemin_Arrivee_Eteind");
        zones.Logo_Chemin_De_Ronde_Text = new Texture2D(1, 1);
        outside.Player.transform.localPosition = new Vector3(0, 150, 0);
        // Escape in this script saves 5 units above the player, so 150 is stored as 155, together
        // with the scene logo. The menu camera is on 2.2 seconds later.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(new Vector3(0, 155, 0), Store.ReadEncVector3("ZD_SAV_LocalPosition"));
        Assert.NotNull(Store.ReadTexture2D("ZD_SAV_LogoScene"));
        Host.Run(2.2f);
        Assert.True(outside.Menu.MenuCamera.enabled);

        var glass = Make("Verre", typeof(Rigidbody), typeof(BoxCollider));
        (glass.tag, glass.rigidbody.useGravity) = ("verre_lampe", false);
        // Here the glass hit turns the glass into a trigger and sets Saut_Point_Depart on the
        // Gecko's path component.
        Host.Send(outside.Player, "OnControllerColliderHit", new ControllerColliderHit { collider = glass.collider });
        Assert.True(glass.collider.isTrigger);
        Assert.True(GameObject.Find("Gecko").GetComponent<Animation_Parcours_3>().Saut_Point_Depart);
    }
}
