// The outside level as its scene holds it: the menu scene, the player with its look scripts and one
// of the zone scripts, the chain exit and the manhole, the zones, the water and the shield sounds.
using System;
using UnityEngine;
using static Build;

/// <summary>
/// Builds the outside level on top of a complete MenuScene. The caller picks the zone script and
/// the look script, and each zone name becomes a GestVisu zone that hides its own tag.
/// </summary>
public class OutsideScene
{
    public readonly MenuScene Menu;
    public readonly GameObject Player, PlayerCamera, ManholeCamera, Chain, Manhole, Barrier, Light1, Light2, Links, Respiration;
    public readonly MouseLook BodyLook, HeadLook;
    public readonly Gestion_Niveau_1 Level;
    public readonly Material Red = new Material { name = "rouge" }, Off = new Material { name = "eteint" };
    public readonly Rope2 Rope;
    public readonly MonoBehaviour Zones;

    static Transform At(string name, Vector3 position) { var t = new GameObject(name).transform; t.localPosition = position; return t; }

    // Sets an inspector field when the script has it.
    public static void Set(object script, string field, object value) => script.GetType().GetField(field)?.SetValue(script, value);

    public OutsideScene(Type zoneScript, Type look, params string[] zoneNames)
    {
        Menu = new MenuScene();
        // Renamed so the outside scripts find the sound button under this name.
        Menu.Sound.name = "collider_son";
        Make("Surface_visible", typeof(Renderer));
        Make("Sous_l_eau", typeof(Renderer));
        // Ten shield door sound sources share one 5 s clip.
        foreach (var n in new[] { "01", "02", "03", "04", "05", "06", "06a", "06b", "07", "08" })
            Make("Porte_Shield_" + n, typeof(AudioSource)).audio.clip = Host.Clip("shield", 5f);
        Make("shield_collider_06b", typeof(BoxCollider));
        new GameObject("Telep_1_1").transform.position = new Vector3(0, 120, 0);
        Make("Gecko", typeof(Animation_Parcours_3));
        Make("roue_principale", typeof(AudioSource), typeof(diaphragme_rot_1)).GetComponent<diaphragme_rot_1>().Parent_Objet = new GameObject("axe");
        Level = Make("_o_Gestion_Niveau_1", typeof(Gestion_Niveau_1)).GetComponent<Gestion_Niveau_1>();
        // Four Enigme flags, the same size as the array Level1 uses in the level tests.
        Level.ZD_ENC_Enigme = new bool[4];
        var visu = Make("GestVisu", typeof(GestVisu_Allume_1), typeof(GestVisu_Eteind_1));
        foreach (var zone in zoneNames)
        {
            // Each zone is a child of GestVisu and hides only objects tagged with its own name.
            var z = Make(zone, typeof(GestVisu_Zone_1));
            z.transform.parent = visu.transform;
            z.GetComponent<GestVisu_Zone_1>().TagsInvisibles = new[] { zone };
        }
        Make("Roseaux", typeof(Renderer), typeof(Roseaux_Fond)).GetComponent<Roseaux_Fond>().Roseaux_Terrain = Make("Terrain", typeof(Terrain)).GetComponent<Terrain>();

        // The player body and its camera carry the same look type. The camera is a child of the
        // player, so it turns along with the body.
        Player = Make("First Person Controller", typeof(CharacterController), typeof(AudioSource), look);
        Make("Plongeur", typeof(trou_d_eau_sous_l_eau)).transform.parent = Player.transform;
        PlayerCamera = Make("Camera 1rstPers Ext", typeof(Camera), typeof(AudioListener), look);
        PlayerCamera.transform.parent = Player.transform;
        (BodyLook, HeadLook) = ((MouseLook)Player.GetComponent(look), (MouseLook)PlayerCamera.GetComponent(look));
        (BodyLook.sensitivityX, BodyLook.sensitivityY, HeadLook.sensitivityX, HeadLook.sensitivityY) = (5f, 0f, 0f, 4f);
        Respiration = Make("Respiration", typeof(AudioSource));
        ManholeCamera = Make("Camera Regard", typeof(Camera));

        Light1 = Make("Voyant_1", typeof(Renderer));
        Light2 = Make("Voyant_2", typeof(Renderer));
        // Both warning lights share the red material at the start.
        Light1.renderer.material = Light2.renderer.material = Red;
        var lever = Make("Levier", typeof(AudioSource));
        Barrier = Make("Barriere", typeof(BoxCollider));
        var hidden = Make("Chaine_cachee", typeof(Rope2));
        Rope = hidden.GetComponent<Rope2>();
        Links = new GameObject("Maillons");
        Manhole = Make("Regard_Fonte", typeof(BoxCollider), typeof(AudioSource), typeof(Rot_simple1));
        var manhole = Manhole.GetComponent<Rot_simple1>();
        Chain = Make("Molette", typeof(BoxCollider), typeof(bouton_chaine));
        (manhole.Validation_Var_Objet, manhole.Molette_Objet, manhole.angle_max, manhole.angle_min, manhole.son_chute) = (Player, Chain, 90f, 0f, Host.Clip("chute regard", 1f));
        var button = Chain.GetComponent<bouton_chaine>();
        (button.voyant_1, button.voyant_2, button.material_rouge, button.material_eteind, button.levier, button.angle_depart_levier) = (Light1, Light2, Red, Off, lever.transform, 0f);
        (button.Molette_Butee_Objet, button.Molette_Deplacement_Temps_S, button.molette_son) = (At("Molette_butee", new Vector3(1, 0, 0)), 0.5f, Host.Clip("molette", 0.5f));
        (button.Blocage_Chaine_Objet, button.Blocage_Chaine_Butee_Objet, button.Blocage_Chaine_Deplacement_Temps_S) = (new GameObject("Blocage").transform, At("Blocage_butee", new Vector3(0, 1, 0)), 0.5f);
        (button.Maillons_Objet, button.Maillons_Butee_Objet, button.Maillons_Deplacement_Temps_S, button.chaine_son) = (Links.transform, At("Maillons_butee", new Vector3(0, 0, 2)), 0.5f, Host.Clip("chaine", 1f));
        (button.Barriere_Balcon, button.chaine_cachee, button.Point_A, button.Point_B) = (Barrier, hidden, At("A", new Vector3(0, 5, 0)), At("B", new Vector3(0, -5, 0)));
        (button.Point_A_Cache_Objet, button.Point_B_Cache_Objet, button.Regard_Fonte_Objet, button.Gestion_Niveau_2_Objet) = (At("A_cache", new Vector3(0, 99, 0)), At("B_cache", new Vector3(0, 98, 0)), Manhole, Level.gameObject);

        // The zone script is added to the player, and its fields are filled by name. One list
        // serves every zone script, and any field a script lacks is skipped by Set.
        Zones = (MonoBehaviour)Player.AddComponent(zoneScript);
        foreach (var (field, value) in new (string, object)[] {
            ("FirstPerson_Controller_1_Objet", Player), ("Camera_FrstPers_Objet", PlayerCamera), ("Camera_Regard_Fonte_Objet", ManholeCamera),
            ("FrstPerson_DescenteChaine_Depart_Objet", At("Descente_depart", new Vector3(0, 50, 0))),
            ("FrstPerson_DescenteChaine_Arrivee_Objet", At("Descente_arrivee", new Vector3(0, 20, 0))),
            ("Respiration_AudioSource_Objet", Respiration), ("A_Pointer_Objet", At("Regard_vise", new Vector3(0, 0, 10))), ("Chaine_Sortie_Objet", Chain),
            ("Gestion_Niveau_Objet", Level.gameObject), ("Gestion_Niveau_2_Objet", Level.gameObject), ("GestVisu_Objet", visu),
            ("Menu_Objet_Nom", "Menu"), ("Roseaux_Fond_Objet", GameObject.Find("Roseaux")), ("Gecko_Objet", GameObject.Find("Gecko")),
            ("Marche_Sur_Sable_Son", Host.Clip("marche", 2f)), ("Course_Sur_Sable_Son", Host.Clip("course", 2f)),
            ("Marche_Dans_Eau_Son", Host.Clip("eau", 2f)), ("Sous_L_Eau_Son", Host.Clip("sous l'eau", 2f)),
            ("Chute_Chaine_Son", Host.Clip("chute", 1f)), ("Descente_Chaine_Son", Host.Clip("descente", 3f)) })
            Set(Zones, field, value);
    }
}
