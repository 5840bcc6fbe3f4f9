/*
 * Runs an in-scene options panel. A click slides this object toward a corrected destination, swaps
 * its texture, shows a set of label zones and fades them in; once they are fully opaque, IMGUI
 * sliders for volume, quality level, screen resolution and vertical sync are drawn over them. Each
 * slider value is compared with a stored previous value, and a change is applied to AudioListener,
 * QualitySettings or Screen and saved through the ZDatabase singleton. A second click fades the
 * zones out, waits inside the OnMouseDown coroutine, then hides everything and puts the object
 * back. Escape or F2 while the sliders are live restores defaults read from the same database.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Menu_Options : MonoBehaviour
{
    public GameObject Menu_Objet;
    /// <summary>
    /// Looked up with GameObject.Find in Awake, so an object with this exact name must exist in the
    /// scene before this component wakes.
    /// </summary>
    public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";
    public string Camera_Menu_Nom = "Camera Menu";
    /// <summary>
    /// Only its local position is read, once in Start, and then shifted by Menu_Correction along
    /// one axis.
    /// </summary>
    public Transform Menu_Destination;
    /// <summary>
    /// Seconds for the slide to the destination; the Lerp factor in Update is elapsed time divided
    /// by this.
    /// </summary>
    public float Menu_Deplacement_Temps = 1f;
    /// <summary>
    /// Any value other than X or Y, in either case, applies the correction on Z.
    /// </summary>
    public string Menu_Correction_Sens = "Z";
    public float Menu_Correction = -0.5f;
    public Texture2D Options_Return_Texture;
    /// <summary>
    /// Starting Lerp factor of the fade-in; with 0.2 the zones start at 20% opacity instead of
    /// fully transparent.
    /// </summary>
    public float Offset_Alpha_Depart;
    /// <summary>
    /// Opacity change per second; at 1 a full fade in or out takes one second.
    /// </summary>
    public float Vitesse_Fondu_Rubriques = 1f;
    public GUISkin Slider_Skin;
    public GameObject Zone_Audio;
    public GameObject Zone_Graphique;
    public GameObject Zone_GraphiqueQ;
    public GameObject Zone_Screen;
    public GameObject Zone_ScreenR;
    public GameObject Zone_Screen_Win;
    public GameObject Zone_VertSync;
    public GameObject Zone_VertSyncNB;
    public GameObject Zone_DefaultSettings;
    public GameObject Zone_Touches;
    /// <summary>
    /// Reference resolution the slider coordinates below are authored for; its aspect (1280/854 ≈
    /// 1.4988) decides the centred layout width on other screens.
    /// </summary>
    public int ScreenRef_Largeur = 1280;
    public int ScreenRef_Hauteur = 854;
    public int SliderRef_Decalage_Y;
    public int SliderRef_Decalage_X;
    /// <summary>
    /// Slider positions in reference pixels, GUI space, so Y grows downward from the top of the
    /// screen.
    /// </summary>
    public int SliderRef_X = 536;
    public int SliderRef_Audio_Y = 595;
    public int SliderRef_Graphic_Y = 514;
    public int SliderRef_Screen_Y = 422;
    public int SliderRef_VertSync_Y = 321;
    public int SlidersCorRef_Curseur_X;
    /// <summary>
    /// Vertical offset, in reference pixels, between a slider's GUI rect and the hover rect used
    /// for the mouse cursor.
    /// </summary>
    public int SlidersCorRef_Curseur_Y = 35;
    public bool Windowed;
    public bool Debug_On;
    /// <summary>
    /// True while the options are open, so the next click on this object closes them instead of
    /// opening them again.
    /// </summary>
    private bool mode_return_NOT_options;
    private Texture2D options_texture_originale;
    private GameObject curseur_gestion_objet;
    private Menu_1 script_Menu_1;
    private Curseur_Gestion_1 script_Curseur_Gestion_1;
    private Vector3 menu_depart_pos;
    private Vector3 menu_destination_pos;
    private bool selected;
    private float select_depart;
    private int int_i;
    private GameObject options_musique_objet;
    private float fondu_depart;
    private bool lancer_fondu_rubriques;
    private bool lancer_fondu_allume = true;
    private bool lancer_GUI;
    private float audio_x;
    private float audio_y;
    private float graphic_x;
    private float graphic_y;
    private float screen_x;
    private float screen_y;
    private float vertsync_x;
    private float vertsync_y;
    /// <summary>
    /// Holds either "Settings" after any user change or "Defaut" after a reset; the starting value
    /// only has to differ from "Settings" until Affiche_Rubriques reads the saved one.
    /// </summary>
    private string ZD_SET_NomSetting = "xxx";
    private float valeur_Audio = 1f;
    /// <summary>
    /// Each _prec field keeps the value last applied, so OnGUI acts only when a slider actually
    /// moves.
    /// </summary>
    private float valeur_Audio_prec = 1f;
    private int index_Graphic;
    private int index_Graphic_prec;
    private int index_Graphic_total;
    private int index_Screen;
    private int index_Screen_prec;
    private int index_Screen_total;
    private int valeur_VertSync;
    private int valeur_VertSync_prec;
    private string GraphicQualityName = " Quality ";
    private string ScreenResolution = "1280x1024";
    private Camera camera_menu;
    private AudioSource musique_source_objet;
    /// <summary>
    /// Tracks whether the mouse is over a slider, so the cursor calls in Update fire only on the
    /// transition in or out.
    /// </summary>
    private bool slider_pointe;
    private float slider_largeur;
    private float slider_hauteur;
    private float slider_curseur_hauteur;
    private Rect slider_Audio;
    private Rect slider_Graphic;
    private Rect slider_Screen;
    private Rect slider_VertSync;
    private Rect slider_Audio_c;
    private Rect slider_Graphic_c;
    private Rect slider_Screen_c;
    private Rect slider_VertSync_c;
    /// <summary>
    /// Screen size of the last layout; Update compares against these to re-layout after a resize.
    /// </summary>
    private int screen_width_prec;
    private int screen_height_prec;
    private float screenRef_aspect_ratio;
    private float screen_aspect_ratio;
    private float largeur_base;
    private float hauteur_base;
    private float decalage_X;
    private float decalage_Y;
    private float ratio_hauteur;
    private float ratio_largeur;
    private float sliders_cor_curseur_Y;
    private int sliders_x;
    private float lerp;
    private float alpha;
    /// <summary>
    /// Turned off while code resets the slider values and their _prec copies together, so OnGUI
    /// does not treat those resets as user changes.
    /// </summary>
    private bool lecture_slider_difference_On;

    /// <summary>
    /// Caches the menu, cursor and camera components; the GetComponent casts need those components
    /// on the found objects.
    /// </summary>
    public virtual void Awake()
    {
        script_Menu_1 = (Menu_1)Menu_Objet.GetComponent(typeof(Menu_1));
        curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);
        script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
        camera_menu = (Camera)GameObject.Find(Camera_Menu_Nom).GetComponent(typeof(Camera));
        // 1280/854 ≈ 1.4988 with the defaults; used to derive the centred layout width from the
        // current screen height.
        screenRef_aspect_ratio = (float)(ScreenRef_Largeur + 0) / ScreenRef_Hauteur;
        lecture_slider_difference_On = true;
    }

    public virtual void Start()
    {
        // Start and destination are both stored in local space because Update writes
        // transform.localPosition.
        menu_depart_pos = transform.localPosition;
        menu_destination_pos = Menu_Destination.localPosition;
        options_texture_originale = ((Renderer)gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture as Texture2D;
        // Example: destination z = 2 with correction -0.5 gives a target z of 1.5.
        switch(Menu_Correction_Sens)
        {
            case "X":
            case "x":
                menu_destination_pos.x = menu_destination_pos.x + Menu_Correction;
                break;
            case "Y":
            case "y":
                menu_destination_pos.y = menu_destination_pos.y + Menu_Correction;
                break;
            case "Z":
            case "z":
                menu_destination_pos.z = menu_destination_pos.z + Menu_Correction;
                break;
            default:
                menu_destination_pos.z = menu_destination_pos.z + Menu_Correction;
                break;
        }
        // Puts the menu entry in its idle state and hides every zone, so the panel begins closed.
        script_Menu_1.fnc_position_exit();
        Efface_Rubriques_Options();
    }

    public virtual void Update()
    {
        if (selected == true)
        {
            // Lerp clamps its factor to 1, so once Menu_Deplacement_Temps has passed the position
            // equals the destination exactly and the equality test below succeeds.
            transform.localPosition = Vector3.Lerp(menu_depart_pos, menu_destination_pos, (Time.time - select_depart) / Menu_Deplacement_Temps);
            if (transform.localPosition == menu_destination_pos)
            {
                selected = false;
                // Clearing selected first keeps the launch from running again on the next frame.
                fcn_Lancement_Options();
            }
        }
        if (lancer_fondu_rubriques == true)
        {
            // Fade-in grows from Offset_Alpha_Depart and fade-out shrinks from 1, both at
            // Vitesse_Fondu_Rubriques per second since fondu_depart.
            if (lancer_fondu_allume == true)
                lerp = Offset_Alpha_Depart + (Time.time - fondu_depart) * Vitesse_Fondu_Rubriques;
            else
                lerp = 1 - (Time.time - fondu_depart) * Vitesse_Fondu_Rubriques;
            // Lerp from 0 to 1 only clamps the factor, so alpha is lerp held to the range 0..1;
            // with speed 1, half a second into a fade-out gives 0.5.
            alpha = Mathf.Lerp(0, 1, lerp);
            Color couleur = Zone_Audio.renderer.material.color;
            couleur.a = alpha;
            Zone_Audio.renderer.material.color = couleur;
            couleur = Zone_Graphique.renderer.material.color;
            couleur.a = alpha;
            Zone_Graphique.renderer.material.color = couleur;
            couleur = Zone_GraphiqueQ.renderer.material.color;
            couleur.a = alpha;
            Zone_GraphiqueQ.renderer.material.color = couleur;
            couleur = Zone_Screen.renderer.material.color;
            couleur.a = alpha;
            Zone_Screen.renderer.material.color = couleur;
            couleur = Zone_ScreenR.renderer.material.color;
            couleur.a = alpha;
            Zone_ScreenR.renderer.material.color = couleur;
            couleur = Zone_VertSync.renderer.material.color;
            couleur.a = alpha;
            Zone_VertSync.renderer.material.color = couleur;
            couleur = Zone_VertSyncNB.renderer.material.color;
            couleur.a = alpha;
            Zone_VertSyncNB.renderer.material.color = couleur;
            couleur = Zone_Touches.renderer.material.color;
            couleur.a = alpha;
            Zone_Touches.renderer.material.color = couleur;
            // The default-settings zone only fades when it is shown, which is when the saved name
            // is "Settings".
            if (ZD_SET_NomSetting == "Settings")
            {
                couleur = Zone_DefaultSettings.renderer.material.color;
                couleur.a = alpha;
                Zone_DefaultSettings.renderer.material.color = couleur;
            }
            // The sliders appear only once the fade-in completes, and disappear only once the
            // fade-out reaches zero; the close coroutine waits on that flag.
            if (alpha >= 1 & lancer_fondu_allume == true)
            {
                lancer_fondu_rubriques = false;
                lancer_GUI = true;
            }
            if (alpha <= 0 & lancer_fondu_allume == false)
            {
                lancer_fondu_rubriques = false;
                lancer_GUI = false;
            }
        }
        if (lancer_GUI == true)
        {
            // Mouse position has its origin at the bottom left, so these tests use the Y-flipped
            // _c rects and not the GUI rects the sliders are drawn in.
            if (slider_Audio_c.Contains(Input.mousePosition) || slider_Graphic_c.Contains(Input.mousePosition) || slider_Screen_c.Contains(Input.mousePosition) || slider_VertSync_c.Contains(Input.mousePosition))
            {
                if (slider_pointe == false)
                {
                    slider_pointe = true;
                    script_Curseur_Gestion_1.fnc_curseur_normal();
                }
            }
            else
            {
                if (slider_pointe == true)
                {
                    slider_pointe = false;
                    script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
                }
            }
            // Rebuilds every rect when the window size changes, because they are all scaled from
            // Screen.height.
            if (Screen.width != screen_width_prec || Screen.height != screen_height_prec)
                Init_Sliders_Position_Taille();
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.F2))
                Settings_Defaut();
        }
    }

    /// <summary>
    /// Sliders exist only while lancer_GUI is true; OnGUI runs several times per frame, so changes
    /// are detected against the _prec values and not per call.
    /// </summary>
    public virtual void OnGUI()
    {
        if (lancer_GUI == true)
        {
            GUI.skin = Slider_Skin;
            valeur_Audio = GUI.HorizontalSlider(slider_Audio, valeur_Audio, 0f, 1f, "Slider1", "Slider1Thumb");
            // The float result is truncated, so the top index is reached only at the far right
            // end; with a total of 5, a thumb at 4.9 still gives 4.
            index_Graphic = (int)GUI.HorizontalSlider(slider_Graphic, index_Graphic, 0f, index_Graphic_total, "Slider1", "Slider1Thumb");
            index_Screen = (int)GUI.HorizontalSlider(slider_Screen, index_Screen, 0f, index_Screen_total, "Slider1", "Slider1Thumb");
            // Truncation turns the 0..2 range into vSyncCount values 0, 1 and 2.
            valeur_VertSync = (int)GUI.HorizontalSlider(slider_VertSync, valeur_VertSync, 0f, 2f, "Slider1", "Slider1Thumb");
            if (lecture_slider_difference_On == true)
            {
                // Volume and vertical sync are applied as soon as they move.
                if (valeur_Audio != valeur_Audio_prec)
                {
                    valeur_Audio_prec = valeur_Audio;
                    Lecture_Valeur("audio", "Settings");
                }
                if (index_Graphic != index_Graphic_prec)
                {
                    // While the left button is held, only the labels are refreshed; quality is
                    // applied after release, when the index still differs from its _prec value.
                    if (Input.GetMouseButton(0) == false)
                    {
                        index_Graphic_prec = index_Graphic;
                        Lecture_Valeur("graphique", "Settings");
                    }
                    else
                    {
                        Lecture_Valeurs();
                    }
                }
                if (index_Screen != index_Screen_prec)
                {
                    if (Input.GetMouseButton(0) == false)
                    {
                        index_Screen_prec = index_Screen;
                        // Only the last entry of Screen.resolutions is treated as fullscreen;
                        // every other index is saved and applied as windowed.
                        if (index_Screen == index_Screen_total)
                            Windowed = false;
                        else
                            Windowed = true;
                        Lecture_Valeur("resolution", "Settings");
                    }
                    else
                    {
                        Lecture_Valeurs();
                    }
                }
                if (valeur_VertSync != valeur_VertSync_prec)
                {
                    valeur_VertSync_prec = valeur_VertSync;
                    Lecture_Valeur("vertsync", "Settings");
                }
            }
        }
    }

    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator, which lets the close path
    /// wait for the fade-out.
    /// </summary>
    public virtual IEnumerator OnMouseDown()
    {
        if (mode_return_NOT_options == false)
        {
            // Opening starts the slide in Update; the panel content appears only after the
            // destination is reached.
            script_Menu_1.fnc_position_enter("options");
            script_Menu_1.fnc_selection_efface_autre("options");
            mode_return_NOT_options = true;
            select_depart = Time.time;
            selected = true;
        }
        else
        {
            // Closing stops any slide still in progress and starts a fade-out from full opacity.
            selected = false;
            lancer_fondu_allume = false;
            fondu_depart = Time.time;
            lancer_fondu_rubriques = true;
            // Waits one frame at a time until Update sees alpha reach zero and clears the flag,
            // which also hides the sliders.
            while (lancer_fondu_rubriques)
                yield return null;
            Efface_Rubriques_Options();
            ((Renderer)gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture = options_texture_originale;
            // The object snaps back instead of sliding.
            transform.localPosition = menu_depart_pos;
            mode_return_NOT_options = false;
            script_Menu_1.Affichage_Colliders_Menu();
            script_Menu_1.fnc_PAS_selection();
            script_Menu_1.fnc_position_exit();
        }
    }

    public virtual void OnMouseEnter()
    {
        script_Curseur_Gestion_1.fnc_curseur_normal();
        script_Menu_1.fnc_position_enter("options");
    }

    public virtual void OnMouseExit()
    {
        script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
        script_Menu_1.fnc_position_exit();
    }

    /// <summary>
    /// Called from Update when the slide ends; swaps in the return texture, then builds and fades
    /// in the zones.
    /// </summary>
    public virtual void fcn_Lancement_Options()
    {
        ((Renderer)gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture = Options_Return_Texture;
        Affiche_Rubriques();
    }

    /// <summary>
    /// The screen zone's collider is turned off as well, so it cannot be clicked while the panel is
    /// closed.
    /// </summary>
    public virtual void Efface_Rubriques_Options()
    {
        Zone_Audio.renderer.enabled = false;
        Zone_Graphique.renderer.enabled = false;
        Zone_GraphiqueQ.renderer.enabled = false;
        Zone_Screen.renderer.enabled = false;
        Zone_ScreenR.renderer.enabled = false;
        Zone_VertSync.renderer.enabled = false;
        Zone_VertSyncNB.renderer.enabled = false;
        Zone_Touches.renderer.enabled = false;
        Zone_DefaultSettings.renderer.enabled = false;
        Zone_Screen_Win.collider.enabled = false;
    }

    /// <summary>
    /// Every zone is set to alpha 0 before being enabled, so none appears at full opacity for a
    /// frame before the fade-in starts.
    /// </summary>
    public virtual void Affiche_Rubriques()
    {
        Color couleur = Zone_Audio.renderer.material.color;
        couleur.a = 0f;
        Zone_Audio.renderer.material.color = couleur;
        couleur = Zone_Graphique.renderer.material.color;
        couleur.a = 0f;
        Zone_Graphique.renderer.material.color = couleur;
        couleur = Zone_GraphiqueQ.renderer.material.color;
        couleur.a = 0f;
        Zone_GraphiqueQ.renderer.material.color = couleur;
        couleur = Zone_Screen.renderer.material.color;
        couleur.a = 0f;
        Zone_Screen.renderer.material.color = couleur;
        couleur = Zone_ScreenR.renderer.material.color;
        couleur.a = 0f;
        Zone_ScreenR.renderer.material.color = couleur;
        couleur = Zone_VertSync.renderer.material.color;
        couleur.a = 0f;
        Zone_VertSync.renderer.material.color = couleur;
        couleur = Zone_VertSyncNB.renderer.material.color;
        couleur.a = 0f;
        Zone_VertSyncNB.renderer.material.color = couleur;
        couleur = Zone_Touches.renderer.material.color;
        couleur.a = 0f;
        Zone_Touches.renderer.material.color = couleur;
        Zone_Audio.renderer.enabled = true;
        Zone_Graphique.renderer.enabled = true;
        Zone_GraphiqueQ.renderer.enabled = true;
        Zone_Screen.renderer.enabled = true;
        Zone_ScreenR.renderer.enabled = true;
        Zone_VertSync.renderer.enabled = true;
        Zone_VertSyncNB.renderer.enabled = true;
        Zone_Touches.renderer.enabled = true;
        ZD_SET_NomSetting = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_SET_NomSetting");
        Zone_Screen_Win.collider.enabled = true;
        // Slider maxima are the last valid indices; with six quality levels the graphic slider
        // runs from 0 to 5.
        index_Graphic_total = (QualitySettings.names).Length - 1;
        index_Screen_total = (Screen.resolutions).Length - 1;
        // The slider fields take their values from the live engine state, with change detection
        // suspended.
        lecture_slider_difference_On = false;
        valeur_Audio = AudioListener.volume;
        valeur_VertSync = QualitySettings.vSyncCount;
        index_Graphic = QualitySettings.GetQualityLevel();
        // With no saved user settings, the last resolution is chosen fullscreen, saved and
        // applied, and the name becomes "Settings".
        if (ZD_SET_NomSetting != "Settings")
        {
            index_Screen = index_Screen_total;
            Windowed = false;
            MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ScreenIndex", index_Screen);
            MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ScreenWindowed", Windowed);
            ZD_SET_NomSetting = "Settings";
            MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_NomSetting", ZD_SET_NomSetting);
            Screen.SetResolution(Screen.resolutions[index_Screen].width, Screen.resolutions[index_Screen].height, !Windowed);
        }
        else
        {
            // A saved index is clamped to the current resolution list, which can be shorter on
            // another display; missing keys give index 0 and windowed.
            index_Screen = Mathf.Min(MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SET_ScreenIndex", 0), index_Screen_total);
            Windowed = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_SET_ScreenWindowed", true);
        }
        // After either branch the name is "Settings", so the default-settings zone is prepared for
        // the fade.
        if (ZD_SET_NomSetting == "Settings")
        {
            couleur = Zone_DefaultSettings.renderer.material.color;
            couleur.a = 0f;
            Zone_DefaultSettings.renderer.material.color = couleur;
            Zone_DefaultSettings.renderer.enabled = true;
        }
        // The labels must be written before the _prec copies are synced and change detection
        // resumes.
        Lecture_Valeurs();
        valeur_Audio_prec = valeur_Audio;
        valeur_VertSync_prec = valeur_VertSync;
        index_Graphic_prec = index_Graphic;
        index_Screen_prec = index_Screen;
        lecture_slider_difference_On = true;
        // Rects are built before the fade starts, because Update checks the hover rects as soon as
        // lancer_GUI turns on.
        Init_Sliders_Position_Taille();
        fondu_depart = Time.time;
        lancer_fondu_allume = true;
        lancer_fondu_rubriques = true;
    }

    /// <summary>
    /// Lays out a centred area with the reference aspect and the full screen height; 1920x1080
    /// gives a width of about 1618.7, a side margin of about 150.6 and a scale of about 1.2646.
    /// </summary>
    public virtual void Init_Sliders_Position_Taille()
    {
        screen_height_prec = Screen.height;
        screen_width_prec = Screen.width;
        hauteur_base = Screen.height;
        largeur_base = (hauteur_base + 0) * screenRef_aspect_ratio;
        decalage_Y = 0;
        decalage_X = (Screen.width - largeur_base) / 2;
        ratio_hauteur = (hauteur_base + 0) / ScreenRef_Hauteur;
        ratio_largeur = ratio_hauteur;
        slider_largeur = 400f * ratio_largeur;
        slider_hauteur = 16f * ratio_hauteur;
        slider_curseur_hauteur = 32f * ratio_hauteur;
        // With the 1920x1080 example, 536 × 1.2646 + 150.6 gives about 828.5, truncated to 828.
        sliders_x = (int)((SliderRef_X + SliderRef_Decalage_X) * ratio_largeur + decalage_X);
        sliders_cor_curseur_Y = SlidersCorRef_Curseur_Y * ratio_hauteur;
        audio_x = sliders_x;
        // GUI Y at the reference height times the scale; 595 becomes about 752.5 on a 1080-pixel
        // screen.
        audio_y = (SliderRef_Audio_Y + SliderRef_Decalage_Y) * ratio_hauteur - decalage_Y;
        graphic_x = sliders_x;
        graphic_y = (SliderRef_Graphic_Y + SliderRef_Decalage_Y) * ratio_hauteur - decalage_Y;
        screen_x = sliders_x;
        screen_y = (SliderRef_Screen_Y + SliderRef_Decalage_Y) * ratio_hauteur - decalage_Y;
        vertsync_x = sliders_x;
        vertsync_y = (SliderRef_VertSync_Y + SliderRef_Decalage_Y) * ratio_hauteur - decalage_Y;
        slider_Audio = new Rect(audio_x, audio_y, slider_largeur, slider_hauteur);
        slider_Graphic = new Rect(graphic_x, graphic_y, slider_largeur, slider_hauteur);
        slider_Screen = new Rect(screen_x, screen_y, slider_largeur, slider_hauteur);
        slider_VertSync = new Rect(vertsync_x, vertsync_y, slider_largeur, slider_hauteur);
        // Flips Y into mouse space and lifts the rect by the scaled cursor offset; on 1080 pixels
        // the audio rect starts near 1080 − 752.5 − 44.3 ≈ 283.2 and is twice the slider height.
        slider_Audio_c = new Rect(audio_x - SlidersCorRef_Curseur_X, hauteur_base - audio_y - sliders_cor_curseur_Y, slider_largeur, slider_curseur_hauteur);
        slider_Graphic_c = new Rect(graphic_x - SlidersCorRef_Curseur_X, hauteur_base - graphic_y - sliders_cor_curseur_Y, slider_largeur, slider_curseur_hauteur);
        slider_Screen_c = new Rect(screen_x - SlidersCorRef_Curseur_X, hauteur_base - screen_y - sliders_cor_curseur_Y, slider_largeur, slider_curseur_hauteur);
        slider_VertSync_c = new Rect(vertsync_x - SlidersCorRef_Curseur_X, hauteur_base - vertsync_y - sliders_cor_curseur_Y, slider_largeur, slider_curseur_hauteur);
    }

    /// <summary>
    /// Refreshes only the quality and resolution labels from the current indices, which must lie
    /// within QualitySettings.names and Screen.resolutions.
    /// </summary>
    public virtual void Lecture_Valeurs()
    {
        ((TextMesh)Zone_GraphiqueQ.GetComponent(typeof(TextMesh))).text = "  " + QualitySettings.names[index_Graphic];
        if (Windowed == true)
            ((TextMesh)Zone_ScreenR.GetComponent(typeof(TextMesh))).text = "  " + Screen.resolutions[index_Screen].width + "x" + Screen.resolutions[index_Screen].height + "        Windowed: Yes";
        else
            ((TextMesh)Zone_ScreenR.GetComponent(typeof(TextMesh))).text = "  " + Screen.resolutions[index_Screen].width + "x" + Screen.resolutions[index_Screen].height + "        Windowed: No";
    }

    /// <summary>
    /// Valeur_Setting is written before anything else, so a user change shows the default-settings
    /// zone and a reset from Settings_Defaut hides it.
    /// </summary>
    public virtual void Lecture_Valeur(string Rubrique, string Valeur_Setting)
    {
        ZD_SET_NomSetting = Valeur_Setting;
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_NomSetting", ZD_SET_NomSetting);
        if (ZD_SET_NomSetting == "Settings")
            Zone_DefaultSettings.renderer.enabled = true;
        else
            Zone_DefaultSettings.renderer.enabled = false;
        switch(Rubrique)
        {
            case "audio":
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ListenerVolume", valeur_Audio);
                AudioListener.volume = valeur_Audio;
                break;
            case "graphique":
                ((TextMesh)Zone_GraphiqueQ.GetComponent(typeof(TextMesh))).text = "  " + QualitySettings.names[index_Graphic];
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_GraphicIndex", index_Graphic);
                // The second argument lets Unity apply costly changes that it would otherwise
                // skip.
                QualitySettings.SetQualityLevel(index_Graphic, true);
                break;
            case "vertsync":
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_VertSync", valeur_VertSync);
                QualitySettings.vSyncCount = valeur_VertSync;
                break;
            case "resolution":
                // The resolution index and the windowed flag are saved together, because
                // Affiche_Rubriques reads both back.
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ScreenIndex", index_Screen);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ScreenWindowed", Windowed);
                if (Windowed == true)
                {
                    ((TextMesh)Zone_ScreenR.GetComponent(typeof(TextMesh))).text = "  " + Screen.resolutions[index_Screen].width + "x" + Screen.resolutions[index_Screen].height + "        Windowed: Yes";
                    Screen.SetResolution(Screen.resolutions[index_Screen].width, Screen.resolutions[index_Screen].height, false);
                }
                else
                {
                    ((TextMesh)Zone_ScreenR.GetComponent(typeof(TextMesh))).text = "  " + Screen.resolutions[index_Screen].width + "x" + Screen.resolutions[index_Screen].height + "        Windowed: No";
                    Screen.SetResolution(Screen.resolutions[index_Screen].width, Screen.resolutions[index_Screen].height, true);
                }
                break;
        }
    }

    /// <summary>
    /// Defaults come from the ZD_DEF_ keys, or 0 for quality and resolution, 1 for vertical sync
    /// and windowed when missing; the resolution index is clamped to the current list.
    /// </summary>
    public virtual void Settings_Defaut()
    {
        lecture_slider_difference_On = false;
        valeur_Audio = 1;
        index_Graphic = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_DEF_GraphicIndex", 0);
        index_Screen = Mathf.Min(MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_DEF_ScreenIndex", 0), index_Screen_total);
        valeur_VertSync = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_DEF_VertSync", 1);
        Windowed = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_DEF_ScreenWindowed", true);
        // Syncing the _prec values first keeps OnGUI from applying these values a second time as
        // slider moves.
        valeur_Audio_prec = valeur_Audio;
        index_Graphic_prec = index_Graphic;
        index_Screen_prec = index_Screen;
        valeur_VertSync_prec = valeur_VertSync;
        // Each call saves the name "Defaut", so after a reset the default-settings zone stays
        // hidden until the next user change.
        Lecture_Valeur("audio", "Defaut");
        Lecture_Valeur("graphique", "Defaut");
        Lecture_Valeur("vertsync", "Defaut");
        Lecture_Valeur("resolution", "Defaut");
        lecture_slider_difference_On = true;
    }
}
