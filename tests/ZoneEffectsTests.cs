// The zone effects: GestVisu zones, water and fog, reeds, teleport pads, glass, airlock buttons.
using UnityEngine;
using Xunit;

public class ZoneEffectsTests : SceneTest
{
    [Fact]
    public void ZoneScriptsShowAndHideTheObjectsOfTheZonesTags()
    {
        var visu = Make("GestVisu", typeof(GestVisu_Allume_1), typeof(GestVisu_Eteind_1));
        var zone = Make("Zone_Tour", typeof(GestVisu_Zone_1));
        // The zone sits under the GestVisu object, and the on and off scripts reach it only
        // through the name written into Zone_Nom.
        zone.transform.parent = visu.transform;
        zone.GetComponent<GestVisu_Zone_1>().TagsInvisibles = new[] { "tour", "tour_haut" };
        var wall = Make("Mur", typeof(Renderer));
        wall.tag = "tour";
        // The roof carries the tag but has no renderer of its own; its tile child does, so hiding
        // must reach the renderers under tagged objects.
        var roof = new GameObject("Toit") { tag = "tour_haut" };
        Make("Tuile", typeof(Renderer)).transform.parent = roof.transform;
        // This first frame lets the scripts start before any zone name is set.
        Host.Frame();
        visu.GetComponent<GestVisu_Eteind_1>().Zone_Nom = "Zone_Tour";
        Host.Frame();
        Assert.False(wall.renderer.enabled || roof.transform.GetChild(0).renderer.enabled);
        visu.GetComponent<GestVisu_Allume_1>().Zone_Nom = "Zone_Tour";
        Host.Frame();
        Assert.True(wall.renderer.enabled && roof.transform.GetChild(0).renderer.enabled);
    }

    [Fact]
    public void BelowTheWaterLevelTheFogAndSurfacesSwap()
    {
        // The grey fog and density set here are what the diver must restore after surfacing.
        RenderSettings.fogColor = Color.grey;
        RenderSettings.fogDensity = 0.01f;
        GameObject surface = Make("Surface_visible", typeof(Renderer)), under = Make("Sous_l_eau", typeof(Renderer));
        // The test never assigns the surface and underwater objects to the diver, so the script
        // has to reach them by itself.
        var diver = Add<trou_d_eau_sous_l_eau>("Plongeur");
        (diver.waterLevel, diver.uColor) = (10f, Color.blue);
        diver.transform.position = new Vector3(0, 12, 0);
        // Above the level of 10, the underwater object stays hidden.
        Host.Frame();
        Assert.False(under.renderer.enabled);
        diver.transform.position = new Vector3(0, 8, 0);
        Host.Frame();
        Assert.True(diver.Below);
        // Under water, the fog takes uColor and a density of 0.05.
        Assert.Equal((Color.blue, 0.05f), (RenderSettings.fogColor, RenderSettings.fogDensity));
        Assert.True(under.renderer.enabled && !surface.renderer.enabled);
        diver.transform.position = new Vector3(0, 12, 0);
        Host.Frame();
        Assert.Equal((Color.grey, 0.01f), (RenderSettings.fogColor, RenderSettings.fogDensity));
        Assert.True(surface.renderer.enabled && !under.renderer.enabled);
    }

    [Fact]
    public void ReedsHideWhileThePlayerIsInTheirZone()
    {
        var terrain = Add<Terrain>("Terrain");
        var reeds = Make("Roseaux", typeof(Renderer), typeof(Roseaux_Fond)).GetComponent<Roseaux_Fond>();
        (reeds.Roseaux_Terrain, reeds.Roseaux_Distance_Visible) = (terrain, 150f);
        var player = Add<Roseaux_Fond_FrstPerso>("Joueur");
        (player.Nom_Collider5, player.Roseaux_Fond_Objet) = ("Sphere_visu", reeds.gameObject);
        var sphere = Make("Sphere_visu", typeof(BoxCollider));
        // The first frame copies Roseaux_Distance_Visible into the terrain's detail distance.
        Host.Frame();
        Assert.Equal(150f, terrain.detailObjectDistance);
        Assert.True(reeds.renderer.enabled);
        // Entering the trigger whose object is named as Nom_Collider5 hides the reeds, and leaving
        // it shows them again.
        Host.Send(player.gameObject, "OnTriggerEnter", sphere.collider);
        Host.Frame();
        Assert.False(reeds.renderer.enabled);
        Host.Send(player.gameObject, "OnTriggerExit", sphere.collider);
        Host.Frame();
        Assert.True(reeds.renderer.enabled);
    }

    [Fact]
    public void PadsTeleportThePlayerAfterEightTenthsOfASecond()
    {
        var player = Make("Joueur", typeof(AudioSource), typeof(TeleportMe)).GetComponent<TeleportMe>();
        GameObject Spawn(string name, float x) { var s = new GameObject(name); s.transform.position = new Vector3(x, 0, 0); return s; }
        (player.SpawnPoint1_1, player.SpawnPoint1_2, player.SpawnPoint2_1, player.SpawnPoint2_2, player.TelepSound) =
            (Spawn("s11", 1), Spawn("s12", 12), Spawn("s21", 21), Spawn("s22", 22), Host.Clip("telep", 1f));
        var pad = Make("Pad", typeof(BoxCollider));
        // A pad tagged teleporter2_2 is expected to send the player to SpawnPoint2_1 at x = 21,
        // not to SpawnPoint2_2 at x = 22.
        pad.tag = "teleporter2_2";
        Host.Frame();
        Host.Send(player.gameObject, "OnTriggerEnter", pad.collider);
        // The sound plays at once on entry, while the move waits.
        Assert.Contains(player.TelepSound, Host.Played);
        Host.Run(0.7f);
        // At 0.7 seconds the player has not moved, and by 0.9 seconds it has, so the delay ends
        // between the two.
        Assert.Equal(0f, player.transform.position.x);
        Host.Run(0.2f);
        Assert.Equal(21f, player.transform.position.x);
    }

    [Fact]
    public void TheGlassClinksOnEachCollisionAndTheAirlockButtonLightsOnHover()
    {
        var glass = Make("Dome_verre", typeof(AudioSource), typeof(dome_verre_lampe_collision_1)).GetComponent<dome_verre_lampe_collision_1>();
        glass.Tintement_Clip = Host.Clip("tintement", 0.5f);
        Add<Curseur_Gestion_1>("_o_Curseur_Gestion_0");
        var tube = Make("Sas_tube", typeof(Renderer));
        Material off = new Material { name = "eteint" }, on = new Material { name = "allume" };
        // Slot 1 is the one that index_material points at; slot 0 must be left alone.
        tube.renderer.materials = new[] { new Material(), off };
        var button = Make("Sas_bouton", typeof(BoxCollider), typeof(sas_boutons)).GetComponent<sas_boutons>();
        (button.sas_tube_objet, button.material_allume, button.index_material) = (tube, on, 1);
        Host.Frame();
        Host.Send(glass.gameObject, "OnCollisionEnter", new Collision());
        Host.Run(0.6f);
        // The second collision comes 0.6 seconds later, after the 0.5-second clip has ended, and
        // must clink again.
        Host.Send(glass.gameObject, "OnCollisionEnter", new Collision());
        Assert.Equal(2, Host.Played.FindAll(c => c == glass.Tintement_Clip).Count);
        Host.PointAt(button.gameObject);
        Host.Frame();
        // Hovering swaps material_allume into slot 1, and pointing away restores the very material
        // that was there before.
        Assert.Same(on, tube.renderer.materials[1]);
        Host.PointAt(null);
        Host.Frame();
        Assert.Same(off, tube.renderer.materials[1]);
    }
}
