/// <summary>
/// Runs a Load button in a 3D menu. The first click slides the button toward a target position and
/// swaps its texture. It then fades in a New Game button and eight save-slot icons, whose pictures
/// and dates are read from the ZDatabase store. A second click fades them out and restores the home
/// menu. Flags written by the mouse handlers and coroutines (selected, lancer_fondu_icones,
/// fin_crossfade) are polled in Update or in yield loops, so each step waits for the one before it.
/// Charge_Niveau copies one slot into unnumbered keys, runs Load_CrossFade to fade the music and
/// switch cameras, then hands the level name to Charger_Niveau_1. Awake must find every named scene
/// object before Start uses them.
/// </summary>
[System.Serializable]
public class Menu_Load : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Menu_Objet;
    /// <summary>
    /// Name looked up with GameObject.Find in Awake; the object must carry a Curseur_Gestion_1
    /// component.
    /// </summary>
    public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";
    public UnityEngine.Transform Menu_Destination;
    public float Menu_Deplacement_Temps;
    /// <summary>
    /// Axis that receives Menu_Correction in Start: "X" or "x" adds to x, "Y" or "y" to y, and any
    /// other value, including "Z", adds to z.
    /// </summary>
    public string Menu_Correction_Sens = "Z";
    /// <summary>
    /// Offset added to the destination's local position along the chosen axis, so the button can
    /// stop short of or beyond Menu_Destination.
    /// </summary>
    public float Menu_Correction;
    public UnityEngine.Texture2D Load_Return_Texture;
    public UnityEngine.Texture2D Icone_Texture_Vide;
    public UnityEngine.GameObject Bouton_NewGame;
    public UnityEngine.GameObject MouseRight_Del;
    public UnityEngine.GameObject Icone_Load_1;
    public UnityEngine.GameObject Icone_Load_2;
    public UnityEngine.GameObject Icone_Load_3;
    public UnityEngine.GameObject Icone_Load_4;
    public UnityEngine.GameObject Icone_Load_5;
    public UnityEngine.GameObject Icone_Load_6;
    public UnityEngine.GameObject Icone_Load_7;
    public UnityEngine.GameObject Icone_Load_8;
    public UnityEngine.GameObject Date_Load_1;
    public UnityEngine.GameObject Date_Load_2;
    public UnityEngine.GameObject Date_Load_3;
    public UnityEngine.GameObject Date_Load_4;
    public UnityEngine.GameObject Date_Load_5;
    public UnityEngine.GameObject Date_Load_6;
    public UnityEngine.GameObject Date_Load_7;
    public UnityEngine.GameObject Date_Load_8;
    /// <summary>
    /// Alpha given to a highlighted button by fnc_position_enter and Affiche_Enter_Bouton_NewGame.
    /// </summary>
    public float Apha_Enter = 1;
    /// <summary>
    /// Alpha given to the Load button and the New Game button when they are not highlighted.
    /// </summary>
    public float Apha_Exit = 0.3f;
    /// <summary>
    /// Starting lerp value for a fade-in; with 0.5 the icons jump to half opacity and then rise.
    /// </summary>
    public float Offset_Alpha_Depart = 0.5f;
    /// <summary>
    /// Lerp units added per second during a fade; 0.5 means a full 0-to-1 fade takes 2 seconds.
    /// </summary>
    public float Vitesse_Fondu_Icones = 0.5f;
    /// <summary>
    /// Object whose AudioSource plays the menu music; it carries either Musique_Menus or
    /// descent_colliders_Menus.
    /// </summary>
    public string Load_Musique_Objet_Nom = "_q_hauteur_0_First Person Controller_2";
    public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0";
    public string Camera_Menu_Objet_Nom = "Camera Menu";
    public string Camera_Zero_Objet_Nom = "camera_zero";
    public string Cam0_Ecran_Noir_Fade_Objet_Nom = "Ecran_Noir_Fade";
    public string Cam0_Ecran_Logo_Fade_Objet_Nom = "Ecran_Logo_Fade";
    public string Cam0_telescope_vue_Objet_Nom = "telescope_vue";
    public string Cam0_telescope_vue_astronaute_Objet_Nom = "telescope_vue_astronaute";
    public string Charger_Niveaux_Objet_Nom = "_o_Charger_Niveaux_0";
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public bool Debug_On;
    /// <summary>
    /// False while the home menu is shown; true once the slots are displayed, so the next click
    /// returns instead of opening them again.
    /// </summary>
    private bool mode_return_NOT_load;
    /// <summary>
    /// Texture cached in Start so Met_Menu_Accueil can put it back after fcn_Lancement_Load
    /// replaces it with Load_Return_Texture.
    /// </summary>
    private UnityEngine.Texture2D load_texture_originale;
    private UnityEngine.GameObject curseur_gestion_objet;
    private Menu_1 script_Menu_1;
    private Curseur_Gestion_1 script_Curseur_Gestion_1;
    private UnityEngine.Vector3 menu_depart_pos;
    private UnityEngine.Vector3 menu_destination_pos;
    /// <summary>
    /// While true, Update moves the button from menu_depart_pos to menu_destination_pos.
    /// </summary>
    private bool selected;
    /// <summary>
    /// Time the slide started; Update divides the elapsed time by Menu_Deplacement_Temps to get the
    /// slide fraction.
    /// </summary>
    private float select_depart;
    /// <summary>
    /// While true, Update fades the New Game button, the hint, the icons and the dates each frame;
    /// coroutines wait for it to go false.
    /// </summary>
    private bool lancer_fondu_icones;
    /// <summary>
    /// Direction of the fade: true fades in from Offset_Alpha_Depart, false fades out from 1.
    /// </summary>
    private bool lancer_fondu_allume = true;
    private float fondu_depart;
    private float lerp;
    private float alpha;
    /// <summary>
    /// The ZD_SAV fields are scratch storage shared by Lecture_Sauvegardes and Charge_Niveau;
    /// neither keeps them between calls.
    /// </summary>
    private int ZD_SAV_Niveau;
    private UnityEngine.Vector3 ZD_SAV_LocalPosition;
    private UnityEngine.Vector3 ZD_SAV_LocalRotation;
    private UnityEngine.Texture2D ZD_SAV_PhotoSav;
    private UnityEngine.Texture2D ZD_SAV_LogoScene;
    private string ZD_SAV_Date = string.Empty;
    private int ZD_SAV_Nb_Enigmes;
    private bool[] ZD_SAV_Enigme;
    /// <summary>
    /// Loop counter shared by several methods, so none of them may run inside another's loop.
    /// </summary>
    private int int_i;
    private string l_heure = "xxx";
    private string la_date = "xxx";
    /// <summary>
    /// When true, fnc_position_enter and fnc_position_exit leave alpha unchanged; it is set by
    /// fnc_selection_efface_autre and cleared by fnc_PAS_selection.
    /// </summary>
    private bool selection_efface_autre;
    /// <summary>
    /// Cleared during the slide so hovering cannot change the button's alpha; fcn_Lancement_Load
    /// sets it again.
    /// </summary>
    private bool autorise_Enter_Exit = true;
    private UnityEngine.GameObject charger_niveaux_objet;
    private Charger_Niveau_1 script_Charger_Niveau_1;
    private UnityEngine.GameObject cam0_ecran_noir_fade_objet;
    private UnityEngine.GameObject cam0_ecran_logo_fade_objet;
    private UnityEngine.GameObject cam0_telescope_vue_objet;
    private UnityEngine.GameObject cam0_telescope_vue_astronaute_objet;
    private UnityEngine.GameObject fade_manager_objet;
    private CrossFade_1 script_CrossFade_1;
    /// <summary>
    /// Set to true by Load_CrossFade at its end; Charge_Niveau waits on it.
    /// </summary>
    private bool fin_crossfade;
    private Fondu_Alpha_4 script_logo_Fondu_Alpha_4;
    private UnityEngine.GameObject camera_menu_objet;
    private UnityEngine.Camera camera_menu;
    private UnityEngine.GameObject camera_zero_objet;
    private UnityEngine.Camera camera_zero;
    private UnityEngine.GameObject load_musique_objet;
    private Musique_Menus script_Musique_Menus;
    /// <summary>
    /// Only looked up and used when the music object has no Musique_Menus component.
    /// </summary>
    private descent_colliders_Menus script_descent_colliders_Menus;
    public virtual void Awake()
    {
        // Every lookup below dereferences its result at once, except the two telescope objects, so
        // those named objects must exist in the scene when Awake runs.
        load_musique_objet = UnityEngine.GameObject.Find(Load_Musique_Objet_Nom);
        fade_manager_objet = UnityEngine.GameObject.Find(Fade_Manager_Objet_Nom);
        script_CrossFade_1 = (CrossFade_1)fade_manager_objet.GetComponent(typeof(CrossFade_1));
        script_Menu_1 = (Menu_1)Menu_Objet.GetComponent(typeof(Menu_1));
        curseur_gestion_objet = UnityEngine.GameObject.Find(Curseur_Gestion_Objet_Nom);
        script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
        charger_niveaux_objet = UnityEngine.GameObject.Find(Charger_Niveaux_Objet_Nom);
        script_Charger_Niveau_1 = (Charger_Niveau_1)charger_niveaux_objet.GetComponent(typeof(Charger_Niveau_1));
        camera_menu_objet = UnityEngine.GameObject.Find(Camera_Menu_Objet_Nom);
        camera_menu = (UnityEngine.Camera)camera_menu_objet.GetComponent(typeof(UnityEngine.Camera));
        camera_zero_objet = UnityEngine.GameObject.Find(Camera_Zero_Objet_Nom);
        camera_zero = (UnityEngine.Camera)camera_zero_objet.GetComponent(typeof(UnityEngine.Camera));
        cam0_ecran_noir_fade_objet = UnityEngine.GameObject.Find(Cam0_Ecran_Noir_Fade_Objet_Nom);
        cam0_ecran_logo_fade_objet = UnityEngine.GameObject.Find(Cam0_Ecran_Logo_Fade_Objet_Nom);
        script_logo_Fondu_Alpha_4 = (Fondu_Alpha_4)cam0_ecran_logo_fade_objet.GetComponent(typeof(Fondu_Alpha_4));
        // The two telescope views may be absent; Load_CrossFade checks them for null before hiding
        // them.
        cam0_telescope_vue_objet = UnityEngine.GameObject.Find(Cam0_telescope_vue_Objet_Nom);
        cam0_telescope_vue_astronaute_objet = UnityEngine.GameObject.Find(Cam0_telescope_vue_astronaute_Objet_Nom);
        script_Musique_Menus = (Musique_Menus)load_musique_objet.GetComponent(typeof(Musique_Menus));
        // Falls back to descent_colliders_Menus, so Load_CrossFade can stop the music loop through
        // whichever component is present.
        if (script_Musique_Menus == null) script_descent_colliders_Menus = (descent_colliders_Menus)load_musique_objet.GetComponent(typeof(descent_colliders_Menus));
    }

    public virtual void Start()
    {
        // Local position recorded before any slide; Met_Menu_Accueil snaps the button back to it.
        menu_depart_pos = this.transform.localPosition;
        menu_destination_pos = Menu_Destination.localPosition;
        // The texture comes from the first Renderer found on this object or its children, the same
        // renderer that later methods recolor.
        load_texture_originale = ((UnityEngine.Renderer)this.gameObject.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.mainTexture as UnityEngine.Texture2D;
        // Example: destination z = 2, axis "Z" and correction -0.5 give a stop at z = 1.5.
        if (Menu_Correction_Sens == "X") menu_destination_pos.x += Menu_Correction;
        else if (Menu_Correction_Sens == "x") menu_destination_pos.x += Menu_Correction;
        else if (Menu_Correction_Sens == "Y") menu_destination_pos.y += Menu_Correction;
        else if (Menu_Correction_Sens == "y") menu_destination_pos.y += Menu_Correction;
        else if (Menu_Correction_Sens == "Z") menu_destination_pos.z += Menu_Correction;
        else if (Menu_Correction_Sens == "z") menu_destination_pos.z += Menu_Correction;
        else menu_destination_pos.z += Menu_Correction;
        // Start order: dim the Load and New Game buttons, hide and disable the slot widgets, then
        // fill the slots with saved data while they are hidden.
        fnc_position_exit();
        Efface_Icones_Load();
        Lecture_Sauvegardes();
    }

    public virtual void Update()
    {
        if (selected)
        {
            // Vector3.Lerp clamps its fraction to 1. With Menu_Deplacement_Temps = 0.5, the button
            // reaches the destination exactly 0.5 s after the click, and the equality test below
            // then succeeds.
            this.transform.localPosition = UnityEngine.Vector3.Lerp(menu_depart_pos, menu_destination_pos, (UnityEngine.Time.time - select_depart) / Menu_Deplacement_Temps);
            // Arrival ends the slide and starts showing the slots, once per click.
            if ((this.transform.localPosition) == (menu_destination_pos))
            {
                selected = false;
                fcn_Lancement_Load();
            }
        }
        if (lancer_fondu_icones)
        {
            // Fade-in example: offset 0.5 and speed 0.5 give lerp 0.5 at start and 1 after 1 s.
            // Fade-out gives lerp 1 at start and 0 after 2 s.
            if (lancer_fondu_allume) lerp = Offset_Alpha_Depart + (UnityEngine.Time.time - fondu_depart) * Vitesse_Fondu_Icones;
            else lerp = 1 - (UnityEngine.Time.time - fondu_depart) * Vitesse_Fondu_Icones;
            // Mathf.Lerp clamps, so alpha is lerp held inside 0 to 1.
            alpha = UnityEngine.Mathf.Lerp(0f, 1f, lerp);
            // Eighteen objects fade together, including the eight date labels that
            // Affiche_Icones_Save does not zero first.
            UnityEngine.GameObject[] objets_fondu = new UnityEngine.GameObject[]
            {
                Bouton_NewGame, MouseRight_Del,
                Icone_Load_1, Icone_Load_2, Icone_Load_3, Icone_Load_4,
                Icone_Load_5, Icone_Load_6, Icone_Load_7, Icone_Load_8,
                Date_Load_1, Date_Load_2, Date_Load_3, Date_Load_4,
                Date_Load_5, Date_Load_6, Date_Load_7, Date_Load_8
            };
            // Each object must have a renderer; its material color keeps its RGB and only alpha
            // changes.
            foreach (UnityEngine.GameObject objet in objets_fondu)
            {
                UnityEngine.Color couleur = objet.renderer.material.color;
                couleur.a = alpha;
                objet.renderer.material.color = couleur;
            }
            // The fade-in stops once lerp reaches 1 and the fade-out once it reaches 0. Waiting
            // coroutines resume on the next frame.
            if (!(lerp < 1) && lancer_fondu_allume) lancer_fondu_icones = false;
            if (!(lerp > 0) && !lancer_fondu_allume) lancer_fondu_icones = false;
        }
    }

    /// <summary>
    /// Unity runs OnMouseDown as a coroutine here, which lets the return path wait for the
    /// fade-out.
    /// </summary>
    public virtual System.Collections.IEnumerator OnMouseDown()
    {
        // First click: open the slots in load mode.
        if (!mode_return_NOT_load)
        {
            mode_return_NOT_load = true;
            // Load mode is set on the slot buttons before they become clickable.
            Icone_Mode_Load();
            lancer_fondu_allume = true;
            // Menu_1 highlights the Load entry and hides the other entries before the slide
            // starts.
            script_Menu_1.fnc_position_enter("load");
            // Hover is blocked during the slide so OnMouseExit cannot dim the button mid-motion.
            autorise_Enter_Exit = false;
            script_Menu_1.fnc_selection_efface_autre("load");
            select_depart = UnityEngine.Time.time;
            // Update picks this up on the next frame and calls fcn_Lancement_Load on arrival.
            selected = true;
        }
        else
        {
            // Second click: cancel any slide still running and fade everything out from alpha 1.
            selected = false;
            mode_return_NOT_load = false;
            lancer_fondu_allume = false;
            fondu_depart = UnityEngine.Time.time;
            lancer_fondu_icones = true;
            // Waits until Update finishes the fade-out, about 1 / Vitesse_Fondu_Icones seconds,
            // before resetting the menu.
            while (lancer_fondu_icones)
            {
                yield return null;
            }
            Met_Menu_Accueil();
        }
    }

    public virtual void OnMouseEnter()
    {
        // The cursor changes on every hover, even while alpha changes are blocked.
        script_Curseur_Gestion_1.fnc_curseur_normal();
        if (autorise_Enter_Exit) fnc_position_enter("load");
    }

    public virtual void OnMouseExit()
    {
        // Leaving restores the open-hand cursor and, when allowed, dims the buttons to Apha_Exit.
        script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
        if (autorise_Enter_Exit) fnc_position_exit();
    }

    /// <summary>
    /// Called by Update when the slide ends. It re-enables hover, shows the return texture and
    /// starts revealing the slots.
    /// </summary>
    public virtual void fcn_Lancement_Load()
    {
        autorise_Enter_Exit = true;
        ((UnityEngine.Renderer)this.gameObject.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.mainTexture = Load_Return_Texture;
        // Started without waiting; the reveal runs over the following frames.
        StartCoroutine_Auto(Affiche_Icones_Save());
    }

    /// <summary>
    /// Hides the slot widgets and disables clicks on them. Colliders sit on each icon's parent;
    /// MouseRight_Del and the dates have renderers only.
    /// </summary>
    public virtual void Efface_Icones_Load()
    {
        // The New Game button and icon colliders are turned off so hidden widgets cannot be
        // clicked.
        Bouton_NewGame.transform.parent.collider.enabled = false;
        Icone_Load_1.transform.parent.collider.enabled = false;
        Icone_Load_2.transform.parent.collider.enabled = false;
        Icone_Load_3.transform.parent.collider.enabled = false;
        Icone_Load_4.transform.parent.collider.enabled = false;
        Icone_Load_5.transform.parent.collider.enabled = false;
        Icone_Load_6.transform.parent.collider.enabled = false;
        Icone_Load_7.transform.parent.collider.enabled = false;
        Icone_Load_8.transform.parent.collider.enabled = false;
        Bouton_NewGame.renderer.enabled = false;
        MouseRight_Del.renderer.enabled = false;
        Icone_Load_1.renderer.enabled = false;
        Icone_Load_2.renderer.enabled = false;
        Icone_Load_3.renderer.enabled = false;
        Icone_Load_4.renderer.enabled = false;
        Icone_Load_5.renderer.enabled = false;
        Icone_Load_6.renderer.enabled = false;
        Icone_Load_7.renderer.enabled = false;
        Icone_Load_8.renderer.enabled = false;
        Date_Load_1.renderer.enabled = false;
        Date_Load_2.renderer.enabled = false;
        Date_Load_3.renderer.enabled = false;
        Date_Load_4.renderer.enabled = false;
        Date_Load_5.renderer.enabled = false;
        Date_Load_6.renderer.enabled = false;
        Date_Load_7.renderer.enabled = false;
        Date_Load_8.renderer.enabled = false;
    }

    /// <summary>
    /// Shows only the New Game button, at full highlight, and makes it clickable; the slot icons
    /// stay as they are.
    /// </summary>
    public virtual void Affiche_Enter_Bouton_NewGame()
    {
        Bouton_NewGame.transform.parent.collider.enabled = true;
        UnityEngine.Color couleur = Bouton_NewGame.renderer.material.color;
        couleur.a = Apha_Enter;
        Bouton_NewGame.renderer.material.color = couleur;
        Bouton_NewGame.renderer.enabled = true;
    }

    /// <summary>
    /// Enables clicks first, then zeroes alpha before showing the renderers so nothing flashes at
    /// full opacity, then fades in through Update.
    /// </summary>
    public virtual System.Collections.IEnumerator Affiche_Icones_Save()
    {
        Bouton_NewGame.transform.parent.collider.enabled = true;
        Icone_Load_1.transform.parent.collider.enabled = true;
        Icone_Load_2.transform.parent.collider.enabled = true;
        Icone_Load_3.transform.parent.collider.enabled = true;
        Icone_Load_4.transform.parent.collider.enabled = true;
        Icone_Load_5.transform.parent.collider.enabled = true;
        Icone_Load_6.transform.parent.collider.enabled = true;
        Icone_Load_7.transform.parent.collider.enabled = true;
        Icone_Load_8.transform.parent.collider.enabled = true;
        // Ten objects start at alpha 0. The dates keep their previous alpha until Update's first
        // fade frame sets them.
        UnityEngine.GameObject[] objets_transparents = new UnityEngine.GameObject[]
        {
            Bouton_NewGame, MouseRight_Del,
            Icone_Load_1, Icone_Load_2, Icone_Load_3, Icone_Load_4,
            Icone_Load_5, Icone_Load_6, Icone_Load_7, Icone_Load_8
        };
        foreach (UnityEngine.GameObject objet in objets_transparents)
        {
            UnityEngine.Color couleur = objet.renderer.material.color;
            couleur.a = 0;
            objet.renderer.material.color = couleur;
        }
        Bouton_NewGame.renderer.enabled = true;
        MouseRight_Del.renderer.enabled = true;
        Icone_Load_1.renderer.enabled = true;
        Icone_Load_2.renderer.enabled = true;
        Icone_Load_3.renderer.enabled = true;
        Icone_Load_4.renderer.enabled = true;
        Icone_Load_5.renderer.enabled = true;
        Icone_Load_6.renderer.enabled = true;
        Icone_Load_7.renderer.enabled = true;
        Icone_Load_8.renderer.enabled = true;
        Date_Load_1.renderer.enabled = true;
        Date_Load_2.renderer.enabled = true;
        Date_Load_3.renderer.enabled = true;
        Date_Load_4.renderer.enabled = true;
        Date_Load_5.renderer.enabled = true;
        Date_Load_6.renderer.enabled = true;
        Date_Load_7.renderer.enabled = true;
        Date_Load_8.renderer.enabled = true;
        // Fade-in direction comes from lancer_fondu_allume, set true by the first click.
        fondu_depart = UnityEngine.Time.time;
        lancer_fondu_icones = true;
        while (lancer_fondu_icones)
        {
            yield return null;
        }
        // After the fade-in, the Load and New Game buttons drop to Apha_Exit unless
        // selection_efface_autre is set.
        fnc_position_exit();
    }

    /// <summary>
    /// Loads save slot chiffre_icone, expected to be 1 to 8. It copies the slot into unnumbered
    /// ZD_SAV keys, crossfades, then asks Charger_Niveau_1 to load the level.
    /// </summary>
    public virtual System.Collections.IEnumerator Charge_Niveau(int chiffre_icone)
    {
        // Slot 3 reads key "ZD_SAV_3_Niveau". The default 0 marks an empty slot, and the coroutine
        // then ends without side effects.
        ZD_SAV_Niveau = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_" + chiffre_icone + "_Niveau", 0);
        if (ZD_SAV_Niveau == 0) yield break;
        ZD_SAV_LocalPosition = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZD_SAV_" + chiffre_icone + "_LocalPosition");
        ZD_SAV_LocalRotation = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZD_SAV_" + chiffre_icone + "_LocalRotation");
        ZD_SAV_PhotoSav = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_" + chiffre_icone + "_PhotoSav");
        ZD_SAV_LogoScene = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_" + chiffre_icone + "_LogoScene");
        // Defaults to one puzzle flag when the count key is missing.
        ZD_SAV_Nb_Enigmes = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_" + chiffre_icone + "_Nb_Enigmes", 1);
        ZD_SAV_Enigme = new bool[ZD_SAV_Nb_Enigmes];
        int_i = 0;
        // Reads flags 0 to count-1. A count of 2 reads "ZD_SAV_3_Enigme_0" and
        // "ZD_SAV_3_Enigme_1".
        for (; int_i <= ZD_SAV_Nb_Enigmes - 1; int_i++)
        {
            ZD_SAV_Enigme[int_i] = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_SAV_" + chiffre_icone + "_Enigme_" + int_i, false);
        }
        // The unnumbered keys hold the slot being played; ZD_MODE "SAV" below marks that a save is
        // being loaded.
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_Niveau", ZD_SAV_Niveau);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_LocalPosition", ZD_SAV_LocalPosition);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_LocalRotation", ZD_SAV_LocalRotation);
        // The photo is written only when the slot has one; the logo is written even when the read
        // returned null.
        if (ZD_SAV_PhotoSav != null) MonoSingleton<ZDatabase>.instance.Write("ZD_SAV_PhotoSav", ZD_SAV_PhotoSav);
        MonoSingleton<ZDatabase>.instance.Write("ZD_SAV_LogoScene", ZD_SAV_LogoScene);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_Nb_Enigmes", ZD_SAV_Nb_Enigmes);
        int_i = 0;
        for (; int_i <= ZD_SAV_Nb_Enigmes - 1; int_i++) MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_Enigme_" + int_i, ZD_SAV_Enigme[int_i]);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_MODE", "SAV");
        // Reset before starting the crossfade so the wait below cannot end on a value left from an
        // earlier load.
        fin_crossfade = false;
        StartCoroutine_Auto(Load_CrossFade());
        while (!fin_crossfade)
        {
            yield return null;
        }
        // Resets this button to its home state behind the fade before the menu is hidden.
        mode_return_NOT_load = false;
        Met_Menu_Accueil();
        script_Menu_1.MenuCache();
        script_Charger_Niveau_1.Init_Screen();
        // Level 4 gives "Niveau_4".
        script_Charger_Niveau_1.Niveau_A_Atteindre = "Niveau_" + ZD_SAV_Niveau;
        script_Charger_Niveau_1.Affichage_Barre = true;
        script_Charger_Niveau_1.ChargerNiveau_PAS_Fin = true;
        // Set last, after the target name and display flags are in place.
        script_Charger_Niveau_1.Lancer_ChargerNiveau = true;
    }

    /// <summary>
    /// Stops the menu music, crossfades from the menu camera to camera_zero, then plays the logo
    /// fade. Each step waits for the previous one's flag before fin_crossfade is set.
    /// </summary>
    public virtual System.Collections.IEnumerator Load_CrossFade()
    {
        // Telescope views are hidden when present so they do not show through the fade.
        if (cam0_telescope_vue_objet != null) cam0_telescope_vue_objet.renderer.enabled = false;
        if (cam0_telescope_vue_astronaute_objet != null) cam0_telescope_vue_astronaute_objet.renderer.enabled = false;
        // The black screen is shown, and the logo is made transparent before it is enabled.
        cam0_ecran_noir_fade_objet.renderer.enabled = true;
        UnityEngine.Color couleur = cam0_ecran_logo_fade_objet.renderer.material.color;
        couleur.a = 0;
        cam0_ecran_logo_fade_objet.renderer.material.color = couleur;
        cam0_ecran_logo_fade_objet.renderer.enabled = true;
        // Stops the background loop through whichever music component Awake found.
        if (script_Musique_Menus == null) script_descent_colliders_Menus.Pas_Musique_Fond_Boucle = true;
        else script_Musique_Menus.Pas_Musique_Fond_Boucle = true;
        // Set before the fade-out starts so the wait loop below cannot exit on a stale false.
        script_CrossFade_1.PAS_FIN_FadeOut = true;
        // FadeOutSound1 receives 1f and the music object's AudioSource; the loop waits until it
        // clears PAS_FIN_FadeOut.
        StartCoroutine_Auto(script_CrossFade_1.FadeOutSound1(1f, (UnityEngine.AudioSource)load_musique_objet.GetComponent(typeof(UnityEngine.AudioSource))));
        while (script_CrossFade_1.PAS_FIN_FadeOut)
        {
            yield return null;
        }
        // InProgress is set before the fade is triggered so the wait loop holds. LancerFade goes
        // false, the cameras are assigned, then it goes true.
        script_CrossFade_1.InProgress = true;
        script_CrossFade_1.LancerFade = false;
        script_CrossFade_1.camera1 = camera_menu;
        script_CrossFade_1.camera2 = camera_zero;
        script_CrossFade_1.LancerFade = true;
        while (script_CrossFade_1.InProgress)
        {
            yield return null;
        }
        // After the camera fade, camera_zero becomes the active camera and listener, by name.
        script_CrossFade_1.Cameras_Toutes_Enabled();
        script_CrossFade_1.Camera_A_Utiliser(camera_zero.name);
        script_CrossFade_1.Ecouteur_Actif(camera_zero.name);
        // The logo fade clears Lancer_Fade_IN_OUT when done, which releases this wait.
        script_logo_Fondu_Alpha_4.Lancer_Fade_IN_OUT = true;
        while (script_logo_Fondu_Alpha_4.Lancer_Fade_IN_OUT)
        {
            yield return null;
        }
        fin_crossfade = true;
    }

    /// <summary>
    /// Fills the eight slot icons and date labels. An empty slot, level 0, shows Icone_Texture_Vide
    /// and "...".
    /// </summary>
    public virtual void Lecture_Sauvegardes()
    {
        int_i = 1;
        while (int_i <= 8)
        {
            // The slot number is part of each key, so slot 5 reads "ZD_SAV_5_Niveau",
            // "ZD_SAV_5_LogoScene" and "ZD_SAV_5_Date".
            ZD_SAV_Niveau = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_" + int_i + "_Niveau", 0);
            if (ZD_SAV_Niveau != 0)
            {
                ZD_SAV_LogoScene = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_" + int_i + "_LogoScene");
                ZD_SAV_Date = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_SAV_" + int_i + "_Date");
            }
            else
            {
                ZD_SAV_LogoScene = Icone_Texture_Vide;
                ZD_SAV_Date = "...";
            }
            // A copy of the counter selects which of the eight icon and date pairs receives this
            // slot's data.
            int numero = int_i;
            if (numero == 1)
            {
                Icone_Load_1.renderer.material.mainTexture = ZD_SAV_LogoScene;
                ((UnityEngine.TextMesh)Date_Load_1.GetComponent(typeof(UnityEngine.TextMesh))).text = ZD_SAV_Date;
            }
            else if (numero == 2)
            {
                Icone_Load_2.renderer.material.mainTexture = ZD_SAV_LogoScene;
                ((UnityEngine.TextMesh)Date_Load_2.GetComponent(typeof(UnityEngine.TextMesh))).text = ZD_SAV_Date;
            }
            else if (numero == 3)
            {
                Icone_Load_3.renderer.material.mainTexture = ZD_SAV_LogoScene;
                ((UnityEngine.TextMesh)Date_Load_3.GetComponent(typeof(UnityEngine.TextMesh))).text = ZD_SAV_Date;
            }
            else if (numero == 4)
            {
                Icone_Load_4.renderer.material.mainTexture = ZD_SAV_LogoScene;
                ((UnityEngine.TextMesh)Date_Load_4.GetComponent(typeof(UnityEngine.TextMesh))).text = ZD_SAV_Date;
            }
            else if (numero == 5)
            {
                Icone_Load_5.renderer.material.mainTexture = ZD_SAV_LogoScene;
                ((UnityEngine.TextMesh)Date_Load_5.GetComponent(typeof(UnityEngine.TextMesh))).text = ZD_SAV_Date;
            }
            else if (numero == 6)
            {
                Icone_Load_6.renderer.material.mainTexture = ZD_SAV_LogoScene;
                ((UnityEngine.TextMesh)Date_Load_6.GetComponent(typeof(UnityEngine.TextMesh))).text = ZD_SAV_Date;
            }
            else if (numero == 7)
            {
                Icone_Load_7.renderer.material.mainTexture = ZD_SAV_LogoScene;
                ((UnityEngine.TextMesh)Date_Load_7.GetComponent(typeof(UnityEngine.TextMesh))).text = ZD_SAV_Date;
            }
            else if (numero == 8)
            {
                Icone_Load_8.renderer.material.mainTexture = ZD_SAV_LogoScene;
                ((UnityEngine.TextMesh)Date_Load_8.GetComponent(typeof(UnityEngine.TextMesh))).text = ZD_SAV_Date;
            }
            // The loop ends after slot 8.
            int_i += 1;
        }
    }

    public virtual void fnc_PAS_selection()
    {
        // Clears the lock so hovering changes alpha again.
        selection_efface_autre = false;
    }

    public virtual void fnc_position_enter(string btn_nom)
    {
        // Does nothing while a selection lock is held.
        if (!selection_efface_autre)
        {
            UnityEngine.Color couleur;
            // "load" highlights this button, "new game" the New Game button, and "tous" both; any
            // other name changes nothing.
            if (btn_nom == "load")
            {
                couleur = ((UnityEngine.Renderer)this.transform.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.color;
                couleur.a = Apha_Enter;
                ((UnityEngine.Renderer)this.transform.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.color = couleur;
            }
            else if (btn_nom == "new game")
            {
                couleur = Bouton_NewGame.renderer.material.color;
                couleur.a = Apha_Enter;
                Bouton_NewGame.renderer.material.color = couleur;
            }
            else if (btn_nom == "tous")
            {
                couleur = ((UnityEngine.Renderer)this.transform.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.color;
                couleur.a = Apha_Enter;
                ((UnityEngine.Renderer)this.transform.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.color = couleur;
                couleur = Bouton_NewGame.renderer.material.color;
                couleur.a = Apha_Enter;
                Bouton_NewGame.renderer.material.color = couleur;
            }
        }
    }

    public virtual void fnc_position_exit()
    {
        if (!selection_efface_autre)
        {
            // Dims the Load button and the New Game button to Apha_Exit together.
            UnityEngine.Color couleur = ((UnityEngine.Renderer)this.transform.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.color;
            couleur.a = Apha_Exit;
            ((UnityEngine.Renderer)this.transform.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.color = couleur;
            couleur = Bouton_NewGame.renderer.material.color;
            couleur.a = Apha_Exit;
            Bouton_NewGame.renderer.material.color = couleur;
        }
    }

    public virtual void fnc_selection_efface_autre(string btn_nom)
    {
        // The lock is set for any name, but only "load" and "new game" hide anything.
        selection_efface_autre = true;
        if (btn_nom == "load")
        {
            // Selecting Load hides the New Game button and stops it taking clicks.
            Bouton_NewGame.renderer.enabled = false;
            Bouton_NewGame.transform.parent.collider.enabled = false;
        }
        else if (btn_nom == "new game")
        {
            ((UnityEngine.Renderer)this.transform.GetComponentInChildren(typeof(UnityEngine.Renderer))).enabled = false;
            // Selecting New Game hides this button and disables its collider.
            this.transform.collider.enabled = false;
        }
    }

    /// <summary>
    /// Puts each of the eight slot buttons, the Menu_Bouton_Save_1 on each icon's parent, into load
    /// mode rather than save mode.
    /// </summary>
    public virtual void Icone_Mode_Load()
    {
        ((Menu_Bouton_Save_1)Icone_Load_1.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = true;
        ((Menu_Bouton_Save_1)Icone_Load_2.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = true;
        ((Menu_Bouton_Save_1)Icone_Load_3.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = true;
        ((Menu_Bouton_Save_1)Icone_Load_4.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = true;
        ((Menu_Bouton_Save_1)Icone_Load_5.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = true;
        ((Menu_Bouton_Save_1)Icone_Load_6.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = true;
        ((Menu_Bouton_Save_1)Icone_Load_7.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = true;
        ((Menu_Bouton_Save_1)Icone_Load_8.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = true;
    }

    public virtual void Met_Menu_Accueil()
    {
        // Home reset: hide the slots, restore the original texture and snap back to the start
        // position. Menu_1 then restores its entries, clears its selection lock and dims its
        // buttons.
        Efface_Icones_Load();
        ((UnityEngine.Renderer)this.gameObject.GetComponentInChildren(typeof(UnityEngine.Renderer))).material.mainTexture = load_texture_originale;
        this.transform.localPosition = menu_depart_pos;
        script_Menu_1.Affichage_Colliders_Menu();
        script_Menu_1.fnc_PAS_selection();
        script_Menu_1.fnc_position_exit();
    }
}
