// The descent and landing (descent_colliders_Menus, Altimetre_1, BeaconLight_1, Cible_Couleur_Alt, Cible_Objet).
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the scene with Build, then steps frames and time with Host and sends trigger
/// messages to the lem object, asserting what the descent component changes.
/// </summary>
public class DescentTests : SceneTest
{
    MenuScene menu;
    descent_colliders_Menus descent;
    GameObject lem, player, reactor, smoke, balcony, shield, shutter, beaconTrigger, balconyTrigger, shieldTrigger;
    AudioSource wind, alarmSound, shieldSound;
    Alarme_Inter alarm;
    Light appoint, sun;
    Material blank = new Material { name = "vierge" }, marked = new Material { name = "marque" }, shadows = new Material { name = "ombres" };
    readonly AudioClip intro = Host.Clip("intro", 2f), alarm3 = Host.Clip("3 sons", 1f), alarm2 = Host.Clip("2 sons", 1f), reactorSound = Host.Clip("reacteur", 30f);

    /// <summary>
    /// Set before Build to clear the descent's alarm and shutter references, so the landing must
    /// work without them.
    /// </summary>
    bool withoutAlarmAndShutter;

    /// <summary>
    /// Stores the saved-game preferences, builds the menu scene and every object the descent
    /// component needs, and wires its fields. It then steps a frame, loads level Index_Niveau and
    /// steps again. Any saved flag switches the mode from ENT to SAV, and each flag n is written as
    /// ZD_SAV_Enigme_n set to true.
    /// </summary>
    void Build(bool newGame, params int[] savedFlags)
    {
        Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        Store.WriteEnc("ZD_MODE", savedFlags.Length > 0 ? "SAV" : "ENT");
        foreach (int f in savedFlags) Store.WriteEnc("ZD_SAV_Enigme_" + f, true);
        menu = new MenuScene(menuMusic: false);
        (appoint, sun) = (GameObject.Find("_a_lumiere appoint_0").GetComponent<Light>(), GameObject.Find("_a_Soleil_0").GetComponent<Light>());
        new GameObject("Camera Bouclier");
        menu.FirstPerson.gameObject.AddComponent<MouseLook_Dorberex>().sensitivityY = 4f;
        player = Make("First Person Controller", typeof(MouseLook_Dorberex));
        // The new-game test zeroes this and expects 5 back after the return.
        player.GetComponent<MouseLook_Dorberex>().sensitivityX = 5f;
        var level = Add<Gestion_Niveau_1>("_o_Gestion_Niveau_1");
        level.ZD_ENC_Enigme = new bool[4];
        var gyro = Make("Gyro", typeof(AudioSource), typeof(BeaconLight_1));
        // Looked up by name later; its Light and y rotation show whether the beacon runs.
        Make("reflektor", typeof(Renderer), typeof(Light)).transform.parent = gyro.transform;
        reactor = Make("Reacteur", typeof(ParticleEmitter), typeof(AudioSource));
        wind = Add<AudioSource>("Vent");
        smoke = Make("Fumee", typeof(ParticleEmitter));
        balcony = Make("Balcon", typeof(Renderer));
        // After the balcony trigger the material names are expected in the order marque, ombres,
        // vierge.
        balcony.renderer.materials = new[] { blank, blank, blank };
        shield = Make("Bouclier", typeof(Renderer), typeof(Rigidbody), typeof(ConstantForce));
        shield.rigidbody.useGravity = false;
        (shutter, shieldSound) = (Make("Obturateur", typeof(Renderer)), Add<AudioSource>("Bouclier_Son"));
        var visu = Make("GestVisu", typeof(GestVisu_Allume_1), typeof(GestVisu_Eteind_1));
        // Each zone hides one tag, and its name matches Interieur_Allume_Nom or
        // Interieur_Eteind_Nom wired below.
        foreach (var (zone, tag) in new[] { ("Interieur_Allume", "Interieur"), ("Interieur_Eteind", "Exterieur") })
        {
            var z = Make(zone, typeof(GestVisu_Zone_1));
            z.transform.parent = visu.transform;
            z.GetComponent<GestVisu_Zone_1>().TagsInvisibles = new[] { tag };
        }
        alarm = Add<Alarme_Inter>("Alarme_ONOFF");
        alarmSound = Add<AudioSource>("Alarme_Son");
        var altimeter = Add<Altimetre_1>("Altimetre");
        (beaconTrigger, balconyTrigger, shieldTrigger) = (Make("Collider_Beacon", typeof(BoxCollider)), Make("Collider_Balcon", typeof(BoxCollider)), Make("Collider_Bouclier", typeof(BoxCollider)));

        // The intro and loop clips are checked on the lem's own AudioSource.
        lem = Make(MenuScene.MusicName, typeof(AudioSource), typeof(descent_colliders_Menus));
        lem.transform.position = new Vector3(0, 150, 0);
        altimeter.Altitude_Objet = lem.transform;
        // The tests step over these timings. fin_seconde_reacteur is 1, and the reactor sound is
        // checked off 1.1 s after the beacon trigger. musique_delai_s is 0.5, and the intro is
        // checked at 0.6 s. new_game_atterro_delai_s is 1, and landing is checked 1.1 s after the
        // balcony trigger. Menus_NOT_NewGame takes the inverted newGame.
        descent = lem.GetComponent<descent_colliders_Menus>();
        (descent.FrstPers_Objet, descent.Camera_FrstPers_Objet, descent.Gyro, descent.nom_collider1, descent.reacteur, descent.reacteur_son, descent.fin_seconde_reacteur) =
            (player, menu.FirstPerson.gameObject, gyro, "Collider_Beacon", reactor, reactorSound, 1f);
        (descent.vent_son_objet, descent.vent_son, descent.fin_seconde_vent, descent.Nom_Collider2_Objet, descent.fumee_objet, descent.balcon_objet) =
            (wind.gameObject, Host.Clip("vent", 60f), 1f, balconyTrigger, smoke, balcony);
        (descent.balcon_vierge_mat, descent.balcon_marque_mat, descent.balcon_ombres_mat, descent.musique_intro, descent.musique_delai_s, descent.musique_fond_boucle) =
            (blank, marked, shadows, intro, 0.5f, Host.Clip("boucle", 20f));
        (descent.Collider_Son_Objet_Nom, descent.new_game_atterro_delai_s, descent.Alarme_ONOFF_Objet, descent.Alarme_Son_Objet, descent.Alarme_3Sons, descent.Alarme_2Sons, descent.Alarme_1Son) =
            ("Son", 1f, alarm.gameObject, alarmSound.gameObject, alarm3, alarm2, Host.Clip("1 son", 1f));
        (descent.Altimetre_Objet, descent.nom_collider4, descent.Bouclier_LEM_Objet, descent.Bouclier_LEM_Obturateur_Objet, descent.Bouclier_LEMFixe_Objet, descent.Bouclier_Son_Objet, descent.Bouclier_Son) =
            (altimeter.gameObject, "Collider_Bouclier", shield, shutter, Make("Bouclier_Fixe", typeof(Renderer)), shieldSound.gameObject, Host.Clip("bouclier", 1f));
        (descent.Menus_NOT_NewGame, descent.GestVisu_Objet, descent.Interieur_Allume_Nom, descent.Interieur_Eteind_Nom, descent.Gestion_Niveau_Objet, descent.Menu_Objet_Nom) =
            (!newGame, visu, "Interieur_Allume", "Interieur_Eteind", level.gameObject, "Menu");
        if (withoutAlarmAndShutter)
            (descent.Alarme_ONOFF_Objet, descent.Alarme_Son_Objet, descent.Bouclier_LEM_Obturateur_Objet) = (null, null, null);
        Host.Frame();
        Application.LoadLevel(level.Index_Niveau);
        Host.Frame();
    }

    /// <summary>
    /// Not a new game: before any trigger the menu plane is hidden, wind plays and nothing emits.
    /// The menu camera sits above the first-person one, at depth 1 over 0.
    /// </summary>
    [Fact]
    public void TheDescentTriggersDriveReactorSmokeShieldAndAltimeterThenTheLandingShowsTheMenu()
    {
        Build(newGame: false);
        Assert.False(menu.Plane.renderer.enabled);
        Assert.True(wind.isPlaying);
        Assert.False(reactor.GetComponent<ParticleEmitter>().emit || smoke.GetComponent<ParticleEmitter>().emit);
        Assert.Equal((1f, 0f), (menu.MenuCamera.depth, menu.FirstPerson.depth));

        // Entering the shield trigger shows the shield and draws a label 50. Leaving it hides the
        // shutter and starts the shield sound, and a frame later the shield spins.
        Host.Send(lem, "OnTriggerEnter", shieldTrigger.collider);
        Host.Frame();
        Assert.True(shield.renderer.enabled);
        Assert.Contains(Host.Drawn, d => d.kind == "Label" && d.text == "50");
        Host.Send(lem, "OnTriggerExit", shieldTrigger.collider);
        Assert.False(shutter.renderer.enabled);
        Assert.True(shieldSound.isPlaying);
        Host.Frame();
        Assert.True(shield.rigidbody.angularVelocity.sqrMagnitude > 0f);

        // Emission lasts only while inside the beacon trigger, but the sound outlasts it until
        // past fin_seconde_reacteur.
        Host.Send(lem, "OnTriggerEnter", beaconTrigger.collider);
        Assert.True(reactor.GetComponent<ParticleEmitter>().emit);
        Assert.True(reactor.audio.isPlaying);
        Host.Send(lem, "OnTriggerExit", beaconTrigger.collider);
        Assert.False(reactor.GetComponent<ParticleEmitter>().emit);
        Host.Run(1.1f);
        Assert.False(reactor.audio.isPlaying);

        // Leaving the balcony stops the smoke, reorders its materials and unlocks the cursor.
        // After the 0.5 s delay the intro plays on the lem, with the menu plane shown and dust
        // muted, and 2 s later the loop clip replaces it.
        Host.Send(lem, "OnTriggerEnter", balconyTrigger.collider);
        Assert.True(smoke.GetComponent<ParticleEmitter>().emit);
        Host.Send(lem, "OnTriggerExit", balconyTrigger.collider);
        Assert.False(smoke.GetComponent<ParticleEmitter>().emit);
        Assert.Equal(new[] { "marque", "ombres", "vierge" }, System.Array.ConvertAll(balcony.renderer.materials, m => m.name));
        Assert.False(Screen.lockCursor);
        Host.Run(0.6f);
        Assert.Same(intro, lem.audio.clip);
        Assert.True(menu.Plane.renderer.enabled);
        Assert.Equal(0f, menu.Dust.volume);
        Host.Run(2f);
        Assert.Equal("boucle", lem.audio.clip.name);
    }

    [Fact]
    public void ANewGameLandsIntoTheLemWithItsAlarmThenEscapeSavesAndTheReturnRestoresIt()
    {
        // A new game lands from the balcony trigger alone. Dust is at 0.2 here, not muted. After
        // 1.1 s the lights read 0 and 0.1 and, with no saved flags, alarm3 plays; the first-person
        // view follows 2.1 s later.
        Build(newGame: true);
        Host.Send(lem, "OnTriggerExit", balconyTrigger.collider);
        Assert.Equal(0.2f, menu.Dust.volume);
        Host.Run(1.1f);
        Assert.Equal((0f, 0.1f), (appoint.intensity, sun.intensity));
        Assert.Same(alarm3, alarmSound.clip);
        Assert.True(alarmSound.isPlaying && alarm.Alarme_Active && alarm.Alarme_Fin_Descente);
        Host.Run(2.1f);
        Assert.True(menu.FirstPerson.enabled);
        Assert.True(menu.FirstPerson.GetComponent<AudioListener>().enabled);

        player.GetComponent<MouseLook_Dorberex>().sensitivityX = 0f;
        // Escape saves level 1 and the return camera name. The wait is capped at 300 frames so a
        // failure cannot hang the run.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, Store.ReadEncInt("ZD_SAV_Niveau", 0));
        Assert.Equal("Camera 1rstPers", Store.ReadEncString("ZD_SAV_Camera_Retour_Nom"));
        for (int i = 0; i < 300 && !menu.MenuCamera.enabled; i++) Host.Frame();
        Host.Frame();
        // Right after the switch the sun is at 0 and the plane is hidden. 1.1 s later the plane
        // shows and the alarm is off. The beacon light is also off, with its angle unchanged
        // across a frame, so it no longer turns.
        Assert.Equal((0f, false), (sun.intensity, menu.Plane.renderer.enabled));
        Host.Run(1.1f);
        Assert.True(menu.Plane.renderer.enabled);
        Assert.False(alarm.Alarme_Active);
        var beacon = GameObject.Find("reflektor");
        float angle = beacon.transform.localEulerAngles.y;
        Host.Frame();
        Assert.Equal((false, angle), (beacon.GetComponent<Light>().enabled, beacon.transform.localEulerAngles.y));

        // Return restores the landed state within 3.5 s: alarm on, beacon lit and turning,
        // sensitivityX back to 5, and lights at 0 and 0.1.
        Host.Click(menu.Return);
        Host.Run(3.5f);
        Assert.True(alarm.Alarme_Active);
        angle = beacon.transform.localEulerAngles.y;
        Host.Frame();
        Assert.True(beacon.GetComponent<Light>().enabled);
        Assert.NotEqual(angle, beacon.transform.localEulerAngles.y);
        Assert.Equal(5f, player.GetComponent<MouseLook_Dorberex>().sensitivityX);
        Assert.Equal((0f, 0.1f), (appoint.intensity, sun.intensity));
    }

    [Fact]
    public void ANewGameWithoutTheOptionalAlarmAndShutterLandsShowsTheMenuAndReturns()
    {
        withoutAlarmAndShutter = true;
        Build(newGame: true);
        // With the shutter reference null, leaving the shield trigger must still work, and the
        // alarm source never starts.
        Host.Send(lem, "OnTriggerExit", shieldTrigger.collider);
        Host.Send(lem, "OnTriggerExit", balconyTrigger.collider);
        Host.Run(3.2f);
        Assert.True(menu.FirstPerson.enabled);
        Assert.False(alarmSound.isPlaying);

        Host.Key(KeyCode.Escape);
        for (int i = 0; i < 300 && !menu.Plane.renderer.enabled; i++) Host.Frame();
        Assert.True(menu.Plane.renderer.enabled);
        Host.Click(menu.Return);
        Host.Run(3.5f);
        Assert.Equal((0f, 0.1f), (appoint.intensity, sun.intensity));
    }

    [Fact]
    public void ANewGameWithSavedFlagsLandsWithTheMatchingAlarm()
    {
        // Flag 0 alone picks alarm2 and keeps the alarm active. Flags 0, 1 and 2 after Restart
        // leave it inactive and silent. With no flags, the other new-game test gets alarm3.
        Build(true, 0);
        Host.Send(lem, "OnTriggerExit", balconyTrigger.collider);
        Host.Run(1.1f);
        Assert.Same(alarm2, alarmSound.clip);
        Assert.True(alarm.Alarme_Active);

        Restart();
        Build(true, 0, 1, 2);
        Host.Send(lem, "OnTriggerExit", balconyTrigger.collider);
        Host.Run(1.1f);
        Assert.False(alarm.Alarme_Active);
        Assert.False(alarmSound.isPlaying);
    }

    /// <summary>
    /// At height 20, above Altitude_Debut 10, the target is hidden yet already placed at the
    /// object's viewport point. At 6 the colour factor is (10 − 6) / (10 − 2) = 0.5. At 0.5, below
    /// Altitude_Eteind 1, it hides again.
    /// </summary>
    [Fact]
    public void TheTargetChangesColourWithAltitudeAndFollowsItsObjectOnScreen()
    {
        var camera = Make("Camera", typeof(Camera));
        camera.tag = "MainCamera";
        var followed = new GameObject("LEM_suivi");
        followed.transform.position = new Vector3(0, 20, 10);
        var target = Make("Cible", typeof(GUITexture), typeof(Cible_Couleur_Alt), typeof(Cible_Objet));
        var colour = target.GetComponent<Cible_Couleur_Alt>();
        (colour.Cible_Objet, colour.Altitude_Encours_Objet, colour.Couleur_Debut, colour.Couleur_Fin) = (target, followed, Color.red, Color.green);
        (colour.Altitude_Debut, colour.Altitude_Fin, colour.Altitude_Eteind) = (10f, 2f, 1f);
        var follow = target.GetComponent<Cible_Objet>();
        (follow.A_Suivre_Objet_Nom, follow.Decalage) = ("LEM_suivi", Vector3.zero);
        Host.Frame();
        var gui = target.GetComponent<GUITexture>();
        Assert.False(gui.enabled);
        Near(camera.camera.WorldToViewportPoint(followed.transform.position), target.transform.position);

        followed.transform.position = new Vector3(0, 6, 10);
        Host.Frame();
        Assert.True(gui.enabled);
        Assert.Equal(Color.Lerp(Color.red, Color.green, 0.5f), gui.color);
        // Expected viewport point for (0, 6, 10) under Unity's default 60° vertical field of view.
        // The view is 2 · 10 · tan 30° ≈ 11.55 high at depth 10, so y ≈ 0.5 + 6 / 11.55 ≈ 1.02,
        // while x stays 0.5 and z keeps the depth.
        Near(new Vector3(0.5f, 0.5f + 6f / (2f * 10f * Mathf.Tan(30f * Mathf.Deg2Rad)), 10f), target.transform.position);
        followed.transform.position = new Vector3(0, 0.5f, 10);
        Host.Frame();
        Assert.False(gui.enabled);
    }
}
