/*
 * Turns a click on this object into opening the "GND" handbook on a manual board viewed through a
 * close-up camera. On a click it passes the handbook id and page count to the ON_OFF_1 and
 * page-turn scripts, resets both to page 0, and picks board textures based on whether the screen
 * renderer is on. It then plays an optional sound, raises the close-up camera above the
 * first-person camera and zeroes mouse-look sensitivity on both first-person objects. Awake caches
 * the components and Start saves the original sensitivities so
 * Valide_Sensibilite_FrstPerso_FrstCam can restore them later.
 */
using System;

using UnityEngine;
using Boo.Lang;

[Serializable]
public class bout_GNX_1 : MonoBehaviour
{   public string Curseur_Objet_Nom;
    public GameObject rst_Pers_Objet;
    public GameObject rst_Pers_Cam_Objet;
    public Camera Camera_GrosPlan;
    public GameObject Tableau_Manuel_Objet;
    public Texture TabText_GNX_al;
    public Texture TabText_sur_GNX_al;
    public Texture TabText_GNX_et;
    public Texture TabText_sur_GNX_et;
    public GameObject Audio_Source_Objet;
    public AudioClip son_ON;
    public GameObject Ecran_Objet;
    public Texture Ecran_Text_GNX0;
    public Texture Ecran_Text_GNX1;
    public Texture Ecran_Text_GNX2;
    public Texture Ecran_Text_GNX3;
    public Texture Ecran_Text_GNX4;
    public Texture Ecran_Text_GNX5;
    public Texture Ecran_Text_GNX6;
    public Texture Ecran_Text_GNX7;
    public Texture Ecran_Text_GNX8;
    public Texture Ecran_Text_GNX9;
    public GameObject ON_OFF_Objet;
    public GameObject bouton_pg_droite_Objet;
    public GameObject bouton_pg_gauche_Objet;
    public string HandBook_EnCours;
    public int NumMax_pge_Encours;
    private GameObject curseur_objet;
    private Curseur_Gestion_1 script_Curseur_Gestion_1;
    /// <summary>
    /// False when no son_ON clip is assigned, so OnMouseDown skips audio instead of playing an
    /// empty clip.
    /// </summary>
    private bool son_ON_existe;
    private Camera Camera_FirstPerson;
    private ON_OFF_1 Script_ON_OFF;
    private pge_droite_1 Script_pg_droite;
    private pge_gauche_1 Script_pg_gauche;
    private MouseLook_Dorberex script_FirstPerso_MouseLook_Dorberex;
    private MouseLook_Dorberex script_camera_frstpers_MouseLook_Dorberex;
    /// <summary>
    /// Sensitivities captured once in Start; zeroing in Devalide never touches these copies, so a
    /// later restore returns the original values.
    /// </summary>
    private float FirstPerso_sensitivityX;
    private float FirstPerso_sensitivityY;
    private float CamFrstperso_sensitivityX;
    private float CamFrstperso_sensitivityY;
    public bout_GNX_1()
    {
        // Defaults for new components; values saved in the inspector replace them when the scene
        // loads.
        this.Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
        this.HandBook_EnCours = "GND";
        this.son_ON_existe = true;
    }

    public virtual void Awake()
    {
        // Looked up by component name string; if ON_OFF_Objet lacks that component the cast result
        // is null and the click handler fails.
        this.Script_ON_OFF = (ON_OFF_1)this.ON_OFF_Objet.GetComponent("ON_OFF_1");
        this.Script_pg_droite = (pge_droite_1)this.bouton_pg_droite_Objet.GetComponent("pge_droite_1");
        this.Script_pg_gauche = (pge_gauche_1)this.bouton_pg_gauche_Objet.GetComponent("pge_gauche_1");
        this.script_FirstPerso_MouseLook_Dorberex = (MouseLook_Dorberex)this.rst_Pers_Objet.GetComponent(typeof(MouseLook_Dorberex));
        this.script_camera_frstpers_MouseLook_Dorberex = (MouseLook_Dorberex)this.rst_Pers_Cam_Objet.GetComponent(typeof(MouseLook_Dorberex));
        // GameObject.Find returns null if no active object has this name, and the GetComponent
        // call on the next line would then throw.
        this.curseur_objet = GameObject.Find(this.Curseur_Objet_Nom);
        this.script_Curseur_Gestion_1 = (Curseur_Gestion_1)this.curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
        this.son_ON_existe = true;
        if (this.son_ON == null)
        {
            this.son_ON_existe = false;
        }

        this.Camera_FirstPerson = (Camera)this.rst_Pers_Cam_Objet.GetComponent(typeof(Camera));
        return;
    }

    public virtual void Start()
    {
        this.FirstPerso_sensitivityX = this.script_FirstPerso_MouseLook_Dorberex.sensitivityX;
        this.FirstPerso_sensitivityY = this.script_FirstPerso_MouseLook_Dorberex.sensitivityY;
        this.CamFrstperso_sensitivityX = this.script_camera_frstpers_MouseLook_Dorberex.sensitivityX;
        this.CamFrstperso_sensitivityY = this.script_camera_frstpers_MouseLook_Dorberex.sensitivityY;
        return;
    }

    public virtual void OnMouseEnter()
    {
        this.script_Curseur_Gestion_1.fnc_curseur_normal();
        return;
    }

    public virtual void OnMouseExit()
    {
        this.script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
        return;
    }

    public virtual void OnMouseDown()
    {
        this.script_Curseur_Gestion_1.fnc_curseur_main_fermee();
        // Every click rewrites the handbook id and page limit and rewinds both page buttons to
        // page 0, so the manual always opens at its first page.
        this.Script_ON_OFF.HandBook = this.HandBook_EnCours;
        this.Script_pg_droite.HandBook = this.HandBook_EnCours;
        this.Script_pg_droite.NumMax_pge = this.NumMax_pge_Encours;
        this.Script_pg_droite.Num_Page_Encours = 0;
        this.Script_pg_gauche.HandBook = this.HandBook_EnCours;
        this.Script_pg_gauche.NumMax_pge = this.NumMax_pge_Encours;
        this.Script_pg_gauche.Num_Page_Encours = 0;
        // Example: with the screen renderer enabled the board gets the _al pair of main and _Illum
        // textures, otherwise the _et pair.
        if (this.Ecran_Objet.renderer.enabled == true)
        {
            this.Tableau_Manuel_Objet.renderer.material.mainTexture = this.TabText_GNX_al;
            this.Tableau_Manuel_Objet.renderer.material.SetTexture("_Illum", this.TabText_sur_GNX_al);
        }
        else
        {
            this.Tableau_Manuel_Objet.renderer.material.mainTexture = this.TabText_GNX_et;
            this.Tableau_Manuel_Objet.renderer.material.SetTexture("_Illum", this.TabText_sur_GNX_et);
        }

        this.Ecran_Objet.renderer.material.mainTexture = this.Ecran_Text_GNX0;
        // Each click restarts the clip from the beginning, even if it was still playing.
        if (this.son_ON_existe == true)
        {
            this.Audio_Source_Objet.audio.clip = this.son_ON;
            this.Audio_Source_Objet.audio.Play();
        }

        // Already in close-up: textures, pages and sound above still update, but the camera swap
        // and sensitivity zeroing are skipped.
        if (this.Camera_GrosPlan.depth == 100)
        {
            return;
        }

        // Higher camera depth draws later, so the close-up camera at 100 covers the first-person
        // camera at 0.
        this.Camera_GrosPlan.depth = 100f;
        this.Camera_FirstPerson.depth = 0f;
        this.Devalide_Sensibilite_FrstPerso_FrsCam();
        return;
    }

    /// <summary>
    /// Undoes Devalide_Sensibilite_FrstPerso_FrsCam using the values saved in Start; it is public
    /// and is not called from this class.
    /// </summary>
    public virtual void Valide_Sensibilite_FrstPerso_FrstCam()
    {
        this.script_FirstPerso_MouseLook_Dorberex.sensitivityX = this.FirstPerso_sensitivityX;
        this.script_FirstPerso_MouseLook_Dorberex.sensitivityY = this.FirstPerso_sensitivityY;
        this.script_camera_frstpers_MouseLook_Dorberex.sensitivityX = this.CamFrstperso_sensitivityX;
        this.script_camera_frstpers_MouseLook_Dorberex.sensitivityY = this.CamFrstperso_sensitivityY;
        return;
    }

    /// <summary>
    /// Zero sensitivity on both the body and the camera objects stops mouse movement from turning
    /// the view while the manual is shown.
    /// </summary>
    public virtual void Devalide_Sensibilite_FrstPerso_FrsCam()
    {
        this.script_FirstPerso_MouseLook_Dorberex.sensitivityX = 0;
        this.script_FirstPerso_MouseLook_Dorberex.sensitivityY = 0;
        this.script_camera_frstpers_MouseLook_Dorberex.sensitivityX = 0;
        this.script_camera_frstpers_MouseLook_Dorberex.sensitivityY = 0;
        return;
    }

    public virtual void Main()
    {
    }

}
