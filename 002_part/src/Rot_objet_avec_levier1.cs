/*
 * Drives a two-stage mechanism with the mouse. Dragging first turns this object, the lever,
 * between its limits. Once the lever reaches its upper limit, later drags turn Objet_Parent
 * instead, and each frame's change of that angle slides Objet_Cremailllere along one axis. Both
 * stages share one set of working fields (euler, limits, axis flags, sound settings). Init_Levier
 * fills them in Awake, and Init_Parent overwrites them once, on the first press after the lever is
 * at its limit. Update calls Rotation, applies the result to the stage being dragged and sets the
 * two lights. A click after the parent reaches its limit resets the lever and sets fin, which ends
 * all interaction.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Rot_objet_avec_levier1 : MonoBehaviour
{
    /*

    Function :
    
    Levier avec downcast :
    Un premier levier vertical permet de descendre un second stage horizontal, par exemple ! 
    
    
    */

    public String Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
    private bool erreur;

    private GameObject curseur_objet;
    /// <summary>
    /// Found through a GameObject.Find by name in Awake; its methods switch the pointer between
    /// open hand, closed hand and normal.
    /// </summary>
    private Curseur_Gestion_1 script_Curseur_Gestion_1;


    // LEVIER -----------------------
    public String axe_rotation_levier = "X";
    /// <summary>
    /// Picks the mouse axis that drives a Z rotation in the first quarter turn: true starts with
    /// Mouse X, false with Mouse Y (see Z_axe_souris).
    /// </summary>
    public bool Z_axe_souris_X_depart_levier = true;
    /// <summary>
    /// When false, every mouse contribution to the lever angle changes sign.
    /// </summary>
    public bool sens_souris_levier = true;
    /// <summary>
    /// Degrees added per unit of mouse axis reading each frame.
    /// </summary>
    public float sensibilite_levier = 10.0f;
    /// <summary>
    /// The larger of angle_max_levier and angle_min_levier becomes the upper limit, and reaching
    /// that upper limit is what hands input over to the parent stage.
    /// </summary>
    public float angle_max_levier = 90.0f;
    public float angle_min_levier;
    /// <summary>
    /// Forced as the angle on the first dragged frame, and written back to the lever by the final
    /// click.
    /// </summary>
    public float angle_depart_levier;
    /// <summary>
    /// Margin inside both limits: the movement sound only starts while the angle is at least this
    /// far from each limit. For example, limits 0 and 90 with 10 give a band from 10 to 80.
    /// </summary>
    public float son_seuil_levier = 10.0f;
    public AudioClip son_deplacement_levier;
    /// <summary>
    /// When true, the movement sound re-arms after each play so it repeats while dragging; when
    /// false it plays once per press.
    /// </summary>
    public bool son_repeat_levier;
    public AudioClip son_max_levier;


    // PARENT -----------------------
    public Transform Objet_Parent;
    public String axe_rotation_parent = "X";
    public bool Z_axe_souris_X_depart_parent = true;
    public bool sens_souris_parent = true;
    public float sensibilite_parent = 10.0f;
    public float angle_max_parent = 90.0f;
    public float angle_min_parent;
    public float angle_depart_parent;
    public float son_seuil_parent = 10.0f;
    public AudioClip son_deplacement_parent;
    public bool son_repeat_parent;
    public AudioClip son_max_parent;


    // VOYANT -----------------------
    public GameObject voyant_droit;
    public GameObject voyant_gauche;

    public Material voyant_neutre;
    public Material voyant_rouge;
    public Material voyant_vert;


    // CREMAILLERE -------------------

    public Transform Objet_Cremailllere;
    public String axe_translation_cremaillere = "X";
    /// <summary>
    /// Rack displacement per degree of parent rotation. With -0.1, a 5 degree turn moves the rack
    /// -0.5 units along its axis.
    /// </summary>
    public float sensibilite_angulaire = -0.1f;

    // generales variables  -----------------------

    private bool init_parent;
    private bool dragging_levier;
    private bool dragging_parent;
    /// <summary>
    /// Latched copies of position_max for each stage. The lever flag switches input to the parent,
    /// and the parent flag makes the next click the final one.
    /// </summary>
    private bool position_max_levier;
    private bool position_max_parent;

    private float compteur_parent;

    /// <summary>
    /// Working rotation for whichever object is being dragged; Rotation writes one component of it
    /// and Update assigns it.
    /// </summary>
    private Vector3 euler;
    private Vector3 translat;

    private Vector3 euler_start;
    private float angle_depart;
    /// <summary>
    /// Accumulated angle shared by both stages. premier_passage makes Rotation replace it with
    /// angle_depart, so the lever's final value is not carried into the parent.
    /// </summary>
    private float angle_en_cours;
    /// <summary>
    /// Parent angle at the previous frame, used to turn the rotation into a per-frame rack step.
    /// </summary>
    private float angle_precedent;
    private float translation_en_cours;
    /// <summary>
    /// Four mouse axis names, one per quarter turn of a Z rotation, indexed by Rotation from the
    /// current angle.
    /// </summary>
    private String[] Z_axe_souris;

    /// <summary>
    /// Ordered limits: limite_Up is always the larger, so Mathf.Clamp gets a valid range whichever
    /// way the inspector values are entered.
    /// </summary>
    private float limite_Up;
    private float limite_Dn;
    private bool sens_souris = true;
    private float sensibilite;
    /// <summary>
    /// When true, the next Rotation sets the angle to angle_depart instead of adding mouse motion.
    /// </summary>
    private bool premier_passage;
    /// <summary>
    /// Set by Rotation when the angle has reached limite_Up; the lower limit never sets it.
    /// </summary>
    private bool position_max;
    private bool rot_X = true;
    private bool rot_Y;
    private bool rot_Z;
    private bool trans_X = true;
    private bool trans_Y;
    private bool trans_Z;
    private float translate_x;
    private float translate_y;
    private float translate_z;

    private AudioClip son_deplacement;
    private bool son_repeat;
    private AudioClip son_max;
    private bool son_max_ok;
    /// <summary>
    /// Cleared after playing and re-armed only by Init_Levier or Init_Parent, so the max sound
    /// plays at most once per stage.
    /// </summary>
    private bool son_max_a_jouer;
    private bool son_deplacement_ok;
    private bool son_deplacement_a_jouer;
    private float limite_son_Up;
    private float limite_son_Dn;


    /// <summary>
    /// Set by the final click. Once it is true, OnMouseDown and OnMouseDrag return at once and
    /// OnMouseEnter shows the normal cursor.
    /// </summary>
    private bool fin;

    // INITIALISATION --------------------

    public virtual void Awake()
    {
        erreur = false;
        // Every scene reference must be set. When any is missing, only erreur is set, and neither
        // the cursor lookup nor Init_Levier runs.
        if (Objet_Parent == null || voyant_droit == null || voyant_gauche == null || voyant_neutre == null ||
            voyant_rouge == null || voyant_vert == null || Objet_Cremailllere == null)
        {
            erreur = true;
            Debug.Log("manque un objet dans Rot_objet_avec_levier1.js ! ");
        }
        else
        {
            // Resolved by name, so an object called Curseur_Objet_Nom must exist in the scene when
            // this loads.
            curseur_objet = GameObject.Find(Curseur_Objet_Nom);
            script_Curseur_Gestion_1 =
                (Curseur_Gestion_1) curseur_objet.GetComponent(typeof(Curseur_Gestion_1));

            Init_Levier();
            // Makes the first dragged frame snap the lever to angle_depart_levier.
            premier_passage = true;
        }
    }


    // MOUSE -----------------

    public virtual void OnMouseEnter()
    {
        if (!fin)
        {
            script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
        }
        else
        {
            script_Curseur_Gestion_1.fnc_curseur_normal();
        }
    }

    public virtual void OnMouseExit()
    {
        script_Curseur_Gestion_1.fnc_curseur_normal();
    }

    public virtual void OnMouseDown()
    {
        if (fin == true)
        {
            return;
        }
        // Three cases by stage: while the lever is below its limit, the press drags the lever.
        // Once the lever is at its limit, the press switches to the parent. Once the parent is at
        // its limit, the press finishes the mechanism.
        if (!position_max_parent)
        {
            if (!position_max_levier)
            {
                dragging_levier = true;
            }
            else
            {
                // Init_Parent overwrites the shared working fields with the parent's settings, and
                // premier_passage makes its first frame start from angle_depart_parent.
                if (!init_parent)
                {
                    Init_Parent();
                    init_parent = true;
                    premier_passage = true;
                }
                dragging_parent = true;
            }
            // Re-arms the movement sound for this press.
            son_deplacement_a_jouer = true;
        }
        else
        {
            // Final click: the lever goes back to angle_depart_levier on its axis, the max sound
            // plays, both lights turn red and fin locks the component.
            dragging_levier = false;
            dragging_parent = false;


            euler = transform.localEulerAngles;

            // Same axis mapping as Init_Levier: either case of the letter is accepted, and any
            // other string means X.
            switch (axe_rotation_levier)
            {
                case "X":
                    euler.x = angle_depart_levier;
                    break;
                case "x":
                    euler.x = angle_depart_levier;
                    break;
                case "Y":
                    euler.y = angle_depart_levier;
                    break;
                case "y":
                    euler.y = angle_depart_levier;
                    break;
                case "Z":
                    euler.z = angle_depart_levier;
                    break;
                case "z":
                    euler.z = angle_depart_levier;
                    break;
                default:
                    euler.x = angle_depart_levier;
                    break;
            }


            transform.localEulerAngles = euler;


            if (son_max_levier != null)
            {
                audio.PlayOneShot(son_max_levier);
            }
            voyant_droit.renderer.material = voyant_rouge;
            voyant_gauche.renderer.material = voyant_rouge;

            fin = true;
        }
    }

    public virtual void OnMouseDrag()
    {
        if (fin == true)
        {
            return;
        }
        // While the button is held, the current stage's drag flag is set again each frame and the
        // closed hand is shown; once the parent is at its limit, dragging stops.
        if (!position_max_parent)
        {
            script_Curseur_Gestion_1.fnc_curseur_main_fermee();
            if (!position_max_levier)
            {
                dragging_levier = true;
            }
            else
            {
                dragging_parent = true;
            }
        }
        else
        {
            dragging_parent = false;
            dragging_levier = false;
            script_Curseur_Gestion_1.fnc_curseur_normal();
        }
    }

    public virtual void OnMouseUp()
    {
        // Releasing stops both stages where they are; nothing snaps back.
        script_Curseur_Gestion_1.fnc_curseur_normal();

        dragging_levier = false;
        dragging_parent = false;
    }

    //-----------

    public virtual void Update()
    {
        // Nothing moves unless a stage is being dragged.
        if (!dragging_levier && !dragging_parent)
        {
            return;
        }

        // Must run first, because it computes euler, position_max and the rack step that the lines
        // below apply.
        Rotation();


        if (dragging_levier == true)
        {
            position_max_levier = position_max;
            transform.localEulerAngles = euler;

            // Lever at its limit: right light green, left light red. Otherwise both lights are
            // neutral.
            if (position_max_levier == true)
            {
                voyant_droit.renderer.material = voyant_vert;
                voyant_gauche.renderer.material = voyant_rouge;
            }
            else
            {
                voyant_droit.renderer.material = voyant_neutre;
                voyant_gauche.renderer.material = voyant_neutre;
            }
        }
        else
        {
            position_max_parent = position_max;
            Objet_Parent.transform.localEulerAngles = euler;


            // The rack step is applied once and then zeroed, so a frame without new motion does
            // not move the rack again.
            Objet_Cremailllere.transform.Translate(translate_x, translate_y, translate_z);

            translate_x = 0;
            translate_y = 0;
            translate_z = 0;

            // Parent at its limit reverses the colours: right light red, left light green.
            if (position_max_parent == true)
            {
                voyant_droit.renderer.material = voyant_rouge;
                voyant_gauche.renderer.material = voyant_vert;
            }
            else
            {
                voyant_droit.renderer.material = voyant_neutre;
                voyant_gauche.renderer.material = voyant_neutre;
            }
        }
        // Only the first dragged frame after Awake or after the stage switch uses angle_depart.
        premier_passage = false;
    }

    //-----------

    public virtual void Init_Levier()
    {
        euler = transform.localEulerAngles;
        euler_start = euler;

        // Orders the limits. For example, max -30 and min 20 give limite_Up 20 and limite_Dn -30.
        if (!(angle_max_levier >= angle_min_levier))
        {
            limite_Up = angle_min_levier;
            limite_Dn = angle_max_levier;
        }
        else
        {
            limite_Up = angle_max_levier;
            limite_Dn = angle_min_levier;
        }


        limite_son_Up = limite_Up - son_seuil_levier;
        limite_son_Dn = limite_Dn + son_seuil_levier;


        switch (axe_rotation_levier)
        {
            case "X":
                rot_X = true;
                rot_Y = false;
                rot_Z = false;
                break;
            case "x":
                rot_X = true;
                rot_Y = false;
                rot_Z = false;
                break;
            case "Y":
                rot_X = false;
                rot_Y = true;
                rot_Z = false;
                break;
            case "y":
                rot_X = false;
                rot_Y = true;
                rot_Z = false;
                break;
            case "Z":
                rot_X = false;
                rot_Y = false;
                rot_Z = true;
                break;
            case "z":
                rot_X = false;
                rot_Y = false;
                rot_Z = true;
                break;
            default:
                rot_X = true;
                rot_Y = false;
                rot_Z = false;
                break;
        }

        // The sound flags are cleared first, then each is set only when its clip exists, so a
        // missing clip disables that sound.
        son_deplacement_ok = false;
        son_max_a_jouer = false;
        son_deplacement_a_jouer = false;

        if (son_deplacement_levier != null)
        {
            son_deplacement_ok = true;
            son_deplacement = son_deplacement_levier;
            son_deplacement_a_jouer = true;
        }

        if (son_max_levier != null)
        {
            son_max_ok = true;
            son_max = son_max_levier;
            son_max_a_jouer = true;
        }

        son_repeat = son_repeat_levier;
        sens_souris = sens_souris_levier;
        sensibilite = sensibilite_levier;
        angle_depart = angle_depart_levier;

        // Alternates the two mouse axes across the four quarter turns, starting with Mouse X when
        // true and with Mouse Y when false.
        if (Z_axe_souris_X_depart_levier == true)
        {
            Z_axe_souris = new[] {"Mouse X", "Mouse Y", "Mouse X", "Mouse Y"};
        }
        else if (!Z_axe_souris_X_depart_levier)
        {
            Z_axe_souris = new[] {"Mouse Y", "Mouse X", "Mouse Y", "Mouse X"};
        }
    }


    public virtual void Init_Parent()
    {
        // Starts from the parent's current rotation, so only the chosen axis component changes
        // while it turns.
        euler = Objet_Parent.transform.localEulerAngles;
        euler_start = euler;

        if (!(angle_max_parent >= angle_min_parent))
        {
            limite_Up = angle_min_parent;
            limite_Dn = angle_max_parent;
        }
        else
        {
            limite_Up = angle_max_parent;
            limite_Dn = angle_min_parent;
        }

        limite_son_Up = limite_Up - son_seuil_parent;
        limite_son_Dn = limite_Dn + son_seuil_parent;


        switch (axe_rotation_parent)
        {
            case "X":
                rot_X = true;
                rot_Y = false;
                rot_Z = false;
                break;
            case "x":
                rot_X = true;
                rot_Y = false;
                rot_Z = false;
                break;
            case "Y":
                rot_X = false;
                rot_Y = true;
                rot_Z = false;
                break;
            case "y":
                rot_X = false;
                rot_Y = true;
                rot_Z = false;
                break;
            case "Z":
                rot_X = false;
                rot_Y = false;
                rot_Z = true;
                break;
            case "z":
                rot_X = false;
                rot_Y = false;
                rot_Z = true;
                break;
            default:
                rot_X = true;
                rot_Y = false;
                rot_Z = false;
                break;
        }


        // Rack axis, using the same letter rules as the rotation axis; Rotation fills only the
        // matching translate component.
        switch (axe_translation_cremaillere)
        {
            case "X":
                trans_X = true;
                trans_Y = false;
                trans_Z = false;
                break;
            case "x":
                trans_X = true;
                trans_Y = false;
                trans_Z = false;
                break;
            case "Y":
                trans_X = false;
                trans_Y = true;
                trans_Z = false;
                break;
            case "y":
                trans_X = false;
                trans_Y = true;
                trans_Z = false;
                break;
            case "Z":
                trans_X = false;
                trans_Y = false;
                trans_Z = true;
                break;
            case "z":
                trans_X = false;
                trans_Y = false;
                trans_Z = true;
                break;
            default:
                trans_X = true;
                trans_Y = false;
                trans_Z = false;
                break;
        }


        son_deplacement_ok = false;
        son_max_a_jouer = false;
        son_deplacement_a_jouer = false;

        if (son_deplacement_parent != null)
        {
            son_deplacement_ok = true;
            son_deplacement = son_deplacement_parent;
            son_deplacement_a_jouer = true;
        }

        if (son_max_parent != null)
        {
            son_max_ok = true;
            son_max = son_max_parent;
            son_max_a_jouer = true;
        }

        son_repeat = son_repeat_parent;
        sens_souris = sens_souris_parent;
        sensibilite = sensibilite_parent;
        angle_depart = angle_depart_parent;

        if (Z_axe_souris_X_depart_parent == true)
        {
            Z_axe_souris = new[] {"Mouse X", "Mouse Y", "Mouse X", "Mouse Y"};
        }
        else if (!Z_axe_souris_X_depart_parent)
        {
            Z_axe_souris = new[] {"Mouse Y", "Mouse X", "Mouse Y", "Mouse X"};
        }
    }


    /// <summary>
    /// Turns this frame's mouse motion into the stage angle, clamps it and writes it into euler. It
    /// also computes the rack step and handles both sounds; Update applies the results.
    /// </summary>
    public virtual void Rotation()
    {

        // X rotation follows vertical mouse motion, and Y rotation follows horizontal motion with
        // the opposite sign; sens_souris false flips both.
        if (sens_souris == true)
        {
            if (rot_X == true)
            {
                angle_en_cours += Input.GetAxis("Mouse Y") * sensibilite;
            }
            if (rot_Y == true)
            {
                angle_en_cours -= Input.GetAxis("Mouse X") * sensibilite;
            }
            // For Z, the axis and sign depend on the quarter turn the angle is in. For example,
            // 120 lies in 85..175 and adds Z_axe_souris[1], while 200 lies in 175..265 and
            // subtracts Z_axe_souris[2].
            if (rot_Z == true)
            {
                if (!(angle_en_cours > 85))
                {
                    angle_en_cours += Input.GetAxis(Z_axe_souris[0]) * sensibilite;
                }
                else if (!(angle_en_cours <= 85) && !(angle_en_cours > 175))
                {
                    angle_en_cours += Input.GetAxis(Z_axe_souris[1]) * sensibilite;
                }
                else if (!(angle_en_cours <= 175) && !(angle_en_cours > 265))
                {
                    angle_en_cours -= Input.GetAxis(Z_axe_souris[2]) * sensibilite;
                }
                else if (!(angle_en_cours <= 265) && !(angle_en_cours > 355))
                {
                    angle_en_cours -= Input.GetAxis(Z_axe_souris[3]) * sensibilite;
                }
                else if (!(angle_en_cours <= 355) && !(angle_en_cours > 360))
                {
                    angle_en_cours += Input.GetAxis(Z_axe_souris[0]) * sensibilite;
                }
            }
        }
        else
        {
            if (rot_X == true)
            {
                angle_en_cours -= Input.GetAxis("Mouse Y") * sensibilite;
            }
            if (rot_Y == true)
            {
                angle_en_cours += Input.GetAxis("Mouse X") * sensibilite;
            }
            if (rot_Z == true)
            {
                if (!(angle_en_cours > 85))
                {
                    angle_en_cours -= Input.GetAxis(Z_axe_souris[0]) * sensibilite;
                }
                else if (!(angle_en_cours <= 85) && !(angle_en_cours > 175))
                {
                    angle_en_cours -= Input.GetAxis(Z_axe_souris[1]) * sensibilite;
                }
                else if (!(angle_en_cours <= 175) && !(angle_en_cours > 265))
                {
                    angle_en_cours += Input.GetAxis(Z_axe_souris[2]) * sensibilite;
                }
                else if (!(angle_en_cours <= 265) && !(angle_en_cours > 355))
                {
                    angle_en_cours += Input.GetAxis(Z_axe_souris[3]) * sensibilite;
                }
                else if (!(angle_en_cours <= 355) && !(angle_en_cours > 360))
                {
                    angle_en_cours -= Input.GetAxis(Z_axe_souris[0]) * sensibilite;
                }
            }
        }


        // On the first frame the mouse motion is discarded: the angle starts at angle_depart
        // without clamping, and angle_precedent matches it, so the rack step is zero.
        if (premier_passage == true)
        {
            angle_en_cours = angle_depart;
            angle_precedent = angle_en_cours;
        }
        else
        {
            angle_en_cours = Mathf.Clamp(angle_en_cours, limite_Dn, limite_Up);
        }

        if (rot_X == true)
        {
            euler.x = angle_en_cours;
        }
        if (rot_Y == true)
        {
            euler.y = angle_en_cours;
        }
        if (rot_Z == true)
        {
            euler.z = angle_en_cours;
        }


        // Rack step from the clamped change. For example, 40 to 43 degrees with
        // sensibilite_angulaire -0.1 gives -0.3. At a limit the angle stops changing, so the rack
        // stops too.
        if (dragging_parent == true)
        {
            if (trans_X == true)
            {
                translate_x = (angle_en_cours - angle_precedent) * sensibilite_angulaire;
                translate_y = 0;
                translate_z = 0;
            }
            if (trans_Y == true)
            {
                translate_y = (angle_en_cours - angle_precedent) * sensibilite_angulaire;
                translate_x = 0;
                translate_z = 0;
            }
            if (trans_Z == true)
            {
                translate_z = (angle_en_cours - angle_precedent) * sensibilite_angulaire;
                translate_x = 0;
                translate_y = 0;
            }
            angle_precedent = angle_en_cours;
        }


        // The movement sound starts only when the AudioSource is idle, a clip exists, the sound is
        // armed and the angle lies inside the sound band; son_repeat decides whether it stays
        // armed.
        if (!audio.isPlaying && son_deplacement_ok == true && son_deplacement_a_jouer == true &&
            !(angle_en_cours < limite_son_Dn) && !(angle_en_cours > limite_son_Up))
        {
            audio.clip = son_deplacement;
            audio.Play();
            son_deplacement_a_jouer = son_repeat;
        }


        position_max = false;
        // Clamping caps the angle at limite_Up, so reaching it exactly marks the maximum.
        if (!(angle_en_cours < limite_Up))
        {
            position_max = true;
        }

        if (position_max == true && son_max_ok == true && son_max_a_jouer == true)
        {
            audio.PlayOneShot(son_max);
            son_max_a_jouer = false;
        }
    }
}
