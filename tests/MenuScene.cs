// The menu scene as the game's scene holds it: the menu with its buttons, the save slots, the
// options sections, the cameras, the music, the fade manager and the level loader.
using System.Linq;
using UnityEngine;
using static Build;

/// <summary>
/// Builds by name every object the menu scripts are given or expected to find, and wires their
/// inspector fields. The public fields give tests direct handles on them.
/// </summary>
public class MenuScene
{
    /// <summary>
    /// Given to both Menu_NewGame and Menu_Bouton_Son_1 as the name of the music object.
    /// </summary>
    public const string MusicName = "_q_hauteur_0_First Person Controller_2";
    public readonly Texture2D Normal = new Texture2D(1, 1) { name = "normal" }, OpenHand = new Texture2D(1, 1) { name = "open" },
        Empty = new Texture2D(1, 1) { name = "vide" }, Logo = new Texture2D(2, 2) { name = "logo" };
    public readonly GameObject Menu, Plane, Load, NewGame, Save, Options, Credits, Return, Quit, QuitQuit, Sound, CreditsPage;
    /// <summary>
    /// Sized 9 so that the index matches slot numbers 1 to 8; index 0 stays null.
    /// </summary>
    public readonly GameObject[] Slots = new GameObject[9], Icons = new GameObject[9], Dates = new GameObject[9];
    public readonly GameObject ZoneAudio, ZoneQuality, ZoneResolution, ZoneWindowed;
    public readonly Menu_1 Menu1;
    public readonly AudioSource Music, Dust;
    public readonly Camera MenuCamera, CameraZero, FirstPerson;
    public readonly CrossFade_1 Fade;
    public readonly Charger_Niveau_1 Loader;

    /// <summary>
    /// Every child gets a Renderer ahead of any other types, so it can be shown, hidden or faded
    /// through its renderer.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params System.Type[] types)
    {
        var g = Make(name, types.Prepend(typeof(Renderer)).ToArray());
        g.transform.parent = parent.transform;
        return g;
    }
    /// <summary>
    /// A button has a collider for hover and clicks, its script, and an _Enter highlight child.
    /// Enter reads child 0, so the highlight must be the first child; Options' zones are added
    /// after it.
    /// </summary>
    static GameObject Button<T>(string name, GameObject parent) where T : Component
    {
        var b = Make(name, typeof(BoxCollider), typeof(T));
        b.transform.parent = parent.transform;
        Child(b, name + "_Enter");
        return b;
    }
    /// <summary>
    /// A destination marker offset along z only.
    /// </summary>
    static Transform Spot(string name, float z) { var t = new GameObject(name).transform; t.localPosition = new Vector3(0, 0, z); return t; }

    /// <summary>
    /// With menuMusic false no music object is made, and Music stays null.
    /// </summary>
    public MenuScene(bool menuMusic = true)
    {
        var cursor = Make("_o_Curseur_Gestion_0", typeof(Curseur_Gestion_1)).GetComponent<Curseur_Gestion_1>();
        (cursor.curseur_normal, cursor.curseur_main_ouverte) = (Normal, OpenHand);
        Fade = Make("_o_Fade_Manager_0", typeof(CrossFade_1), typeof(ScreenWipe_V_Mic)).GetComponent<CrossFade_1>();
        Dust = Make("Dust Storm Sound", typeof(AudioSource)).audio;
        (Dust.clip, Dust.loop, Dust.volume) = (Host.Clip("tempete", 30f), true, 0.7f);
        Dust.Play();
        if (menuMusic)
        {
            var music = Make(MusicName, typeof(AudioSource), typeof(Musique_Menus));
            Music = music.audio;
            // The menu clip plays from the start. The 3 s intro and 20 s loop are only handed to
            // Musique_Menus.
            Music.clip = Host.Clip("menu", 60f);
            Music.Play();
            var musique = music.GetComponent<Musique_Menus>();
            (musique.Musique_Intro, musique.Musique_Fond_Boucle) = (Host.Clip("intro", 3f), Host.Clip("boucle", 20f));
        }
        var menuCamera = Make("Camera Menu", typeof(Camera), typeof(AudioListener), typeof(MouseLook_Mic_0), typeof(MouseLook_Mic_1));
        // Tagged MainCamera so Unity's Camera.main returns it.
        menuCamera.tag = "MainCamera";
        MenuCamera = menuCamera.camera;
        CameraZero = Make("camera_zero", typeof(Camera), typeof(AudioListener)).camera;
        // camera_zero and the first-person camera start disabled; the fades later switch between
        // them.
        CameraZero.enabled = false;
        FirstPerson = Make("Camera 1rstPers", typeof(Camera), typeof(AudioListener)).camera;
        FirstPerson.enabled = false;
        Make("Ecran_Noir_Fade", typeof(Renderer));
        Make("Ecran_Logo_Fade", typeof(Renderer), typeof(Fondu_Alpha_4));
        Make("telescope_vue", typeof(Renderer));
        Make("telescope_vue_astronaute", typeof(Renderer));
        Make("_a_lumiere appoint_0", typeof(Light));
        Make("_a_Soleil_0", typeof(Light));
        Make("dome_exterieur");
        Loader = Make("_o_Charger_Niveaux_0", typeof(Charger_Niveau_1)).GetComponent<Charger_Niveau_1>();
        Make("_o_Gestion_Niveau_0", typeof(Gestion_Niveau_0));

        Menu = Make("Menu", typeof(Menu_1));
        Menu1 = Menu.GetComponent<Menu_1>();
        Plane = Child(Menu, "Plane");
        Load = Button<Menu_Load>("Load", Menu);
        NewGame = Button<Menu_NewGame>("NewGame", Menu);
        Save = Button<Menu_Save>("Save", Menu);
        Options = Button<Menu_Options>("Options", Menu);
        Credits = Button<Menu_Credits>("Credits", Menu);
        Return = Button<Menu_Return>("Return", Menu);
        Quit = Button<Menu_Quit>("Quit", Menu);
        QuitQuit = Button<Menu_Quit_Quit>("QuitQuit", Menu);
        Sound = Button<Menu_Bouton_Son_1>("Son", Menu);
        CreditsPage = Child(Menu, "Page_Credits");
        (Menu1.Plane_Objet, Menu1.Load_Enter, Menu1.Save_Enter, Menu1.Options_Enter, Menu1.Credits_Enter, Menu1.Return_Enter, Menu1.Quit_Enter) =
            (Plane, Enter(Load), Enter(Save), Enter(Options), Enter(Credits), Enter(Return), Enter(Quit));
        // One right-click child is shared by the Load and Save sections.
        var rightClick = Child(Menu, "MouseRight_Del");
        // Slots are not parented to Menu. Each icon hangs under its slot and each date under Menu,
        // and every slot script gets its number and the Menu, Save and Load objects.
        for (int n = 1; n <= 8; n++)
        {
            Slots[n] = Make("Slot_" + n, typeof(BoxCollider), typeof(Menu_Bouton_Save_1));
            Icons[n] = Child(Slots[n], "Icone_" + n);
            Dates[n] = Child(Menu, "Date_" + n, typeof(TextMesh));
            var slot = Slots[n].GetComponent<Menu_Bouton_Save_1>();
            (slot.Num_Bouton, slot.Menu_Objet, slot.Menu_Save_Objet, slot.Menu_Load_Objet) = (n, Menu, Save, Load);
        }

        var load = Load.GetComponent<Menu_Load>();
        (load.Menu_Objet, load.Menu_Destination, load.Menu_Deplacement_Temps, load.Icone_Texture_Vide, load.Bouton_NewGame, load.MouseRight_Del) =
            (Menu, Spot("Load_Destination", 1f), 0.5f, Empty, Enter(NewGame), rightClick);
        (load.Icone_Load_1, load.Icone_Load_2, load.Icone_Load_3, load.Icone_Load_4, load.Icone_Load_5, load.Icone_Load_6, load.Icone_Load_7, load.Icone_Load_8) =
            (Icons[1], Icons[2], Icons[3], Icons[4], Icons[5], Icons[6], Icons[7], Icons[8]);
        (load.Date_Load_1, load.Date_Load_2, load.Date_Load_3, load.Date_Load_4, load.Date_Load_5, load.Date_Load_6, load.Date_Load_7, load.Date_Load_8) =
            (Dates[1], Dates[2], Dates[3], Dates[4], Dates[5], Dates[6], Dates[7], Dates[8]);
        var save = Save.GetComponent<Menu_Save>();
        (save.Menu_Objet, save.Menu_Destination, save.Menu_Deplacement_Temps, save.Icone_Texture_Vide, save.MouseRight_Del) =
            (Menu, Spot("Save_Destination", 1f), 0.5f, Empty, rightClick);
        (save.Icone_Save_1, save.Icone_Save_2, save.Icone_Save_3, save.Icone_Save_4, save.Icone_Save_5, save.Icone_Save_6, save.Icone_Save_7, save.Icone_Save_8) =
            (Icons[1], Icons[2], Icons[3], Icons[4], Icons[5], Icons[6], Icons[7], Icons[8]);
        (save.Date_Save_1, save.Date_Save_2, save.Date_Save_3, save.Date_Save_4, save.Date_Save_5, save.Date_Save_6, save.Date_Save_7, save.Date_Save_8) =
            (Dates[1], Dates[2], Dates[3], Dates[4], Dates[5], Dates[6], Dates[7], Dates[8]);
        var newGame = NewGame.GetComponent<Menu_NewGame>();
        (newGame.Menu_Objet, newGame.Menu_Load_Objet, newGame.Menu_Depart, newGame.Menu_Destination, newGame.Menu_Deplacement_Temps, newGame.Musique_Objet_Nom) =
            (Menu, Load, NewGame.transform, Spot("NewGame_Destination", 1f), 0.5f, MusicName);

        var options = Options.GetComponent<Menu_Options>();
        (options.Menu_Objet, options.Menu_Destination, options.Menu_Deplacement_Temps) = (Menu, Spot("Options_Destination", 1f), 0.5f);
        GameObject Zone(string name) => Child(Options, name, typeof(TextMesh));
        (options.Zone_Audio, options.Zone_Graphique, options.Zone_GraphiqueQ, options.Zone_Screen, options.Zone_ScreenR) =
            (ZoneAudio = Zone("Audio"), Zone("Graphique"), ZoneQuality = Zone("GraphiqueQ"), Zone("Screen"), ZoneResolution = Zone("ScreenR"));
        (options.Zone_VertSync, options.Zone_VertSyncNB, options.Zone_DefaultSettings, options.Zone_Touches) =
            (Zone("VertSync"), Zone("VertSyncNB"), Zone("DefaultSettings"), Zone("Touches"));
        // The windowed zone is a top-level object rather than a child of Options. It reaches
        // Options through Menu_Options_Objet.
        ZoneWindowed = Make("Screen_Win", typeof(BoxCollider), typeof(Menu_Options_Windowed));
        ZoneWindowed.GetComponent<Menu_Options_Windowed>().Menu_Options_Objet = Options;
        options.Zone_Screen_Win = ZoneWindowed;

        var credits = Credits.GetComponent<Menu_Credits>();
        (credits.Menu_Objet, credits.Menu_Destination, credits.Menu_Deplacement_Temps, credits.Page_Credits_Objet) =
            (Menu, Spot("Credits_Destination", 1f), 0.5f, CreditsPage);
        Return.GetComponent<Menu_Return>().Menu_Objet = Menu;
        Quit.GetComponent<Menu_Quit>().Menu_Objet = Menu;
        QuitQuit.GetComponent<Menu_Quit_Quit>().Menu_Objet = Menu;
        var sound = Sound.GetComponent<Menu_Bouton_Son_1>();
        (sound.Menu_Objet, sound.Menu_Musique_Objet_Nom) = (Menu, MusicName);
    }

    public static GameObject Enter(GameObject button) => button.transform.GetChild(0).gameObject;
    /// <summary>
    /// Unity's renderer.material returns the object's own material instance, so each object's alpha
    /// is read separately.
    /// </summary>
    public static float Alpha(GameObject g) => g.renderer.material.color.a;
}
