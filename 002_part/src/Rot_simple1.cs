/*
 * Lets the player drag this object about one local axis between two limits, while Validation_Var
 * on switch_collider_balcon_1 is true and Chaine_Sortie on bouton_chaine is false. Awake resolves
 * the components and computes the limits, axis and sound flags. The mouse handlers set dragging,
 * and Update adds mouse motion to angle_en_cours, clamps it and applies it. Options decide what
 * happens at the upper limit and on release. Ferme_Regard returns the object to its start
 * rotation.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Rot_simple1 : MonoBehaviour
{
    /*
    
    Function :
    
    Rotation simple en fonction de l'axe X ou Y ou Z
                  
     */

    public GameObject Validation_Var_Objet;

    public GameObject Molette_Objet;


    public String axe_rotation = "X";

    public bool sens_souris = true;

    /// <summary>
    /// tombe_pas_max snaps the object back to its start rotation on release below the upper limit.
    /// tombe_du_max makes a press at the upper limit restart from angle_depart with the fall sound.
    /// bloquage_au_max ignores presses and drags at the upper limit.
    /// </summary>
    public bool tombe_pas_max;
    public bool tombe_du_max;
    public bool bloquage_au_max;

    public float sensibilite = 10.0f;

    public float angle_max = 90.0f;

    public float angle_min;
    public float angle_depart;

    /// <summary>
    /// Margin inside both limits within which the movement sound may start; for example, limits 0
    /// and 90 with 10 give a band from 10 to 80.
    /// </summary>
    public float son_angle_seuil = 10.0f;

    public AudioClip son_deplacement;
    public AudioClip son_chute;

    public String Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
    private GameObject curseur_objet;
    private Curseur_Gestion_1 script_Curseur_Gestion_1;

    /// <summary>
    /// Read for Validation_Var; while it is false, every press, drag and release only clears
    /// dragging.
    /// </summary>
    private switch_collider_balcon_1 script_validation_switch_collider_balcon_1;

    /// <summary>
    /// Read for Chaine_Sortie; while it is true, presses, drags and releases are ignored.
    /// </summary>
    private bouton_chaine script_bouton_chaine;

    private Vector3 euler;
    private Vector3 euler_start;
    private float angle_en_cours;
    private float angle_start;

    private bool dragging;

    private float limite_Up;
    private float limite_Dn;
    private bool premier_passage;
    private bool position_max;
    private bool rot_X = true;
    private bool rot_Y;
    private bool rot_Z;
    private bool son_deplacement_ok;
    private bool son_deplacement_a_jouer;
    private bool son_chute_ok;
    private float limite_son_Up;
    private float limite_son_Dn;


    public virtual void Awake()
    {
        curseur_objet = GameObject.Find(Curseur_Objet_Nom);
        script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_objet.GetComponent(typeof(Curseur_Gestion_1));

        script_validation_switch_collider_balcon_1 =
            (switch_collider_balcon_1) Validation_Var_Objet.GetComponent(typeof(switch_collider_balcon_1));

        // Validation_Var_Objet and Molette_Objet must carry these components, or the casts give no
        // script to read.
        script_bouton_chaine = (bouton_chaine) Molette_Objet.GetComponent(typeof(bouton_chaine));


        euler = transform.localEulerAngles;
        euler_start = euler;

        // Orders the limits so limite_Up is the larger one, e.g. max 0 and min 60 give limite_Up
        // 60 and limite_Dn 0.
        if (!(angle_max >= angle_min))
        {
            limite_Up = angle_min;
            limite_Dn = angle_max;
        }
        else
        {
            limite_Up = angle_max;
            limite_Dn = angle_min;
        }

        limite_son_Up = limite_Up - son_angle_seuil;
        limite_son_Dn = limite_Dn + son_angle_seuil;

        switch (axe_rotation)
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

        // The angle starts from the start rotation on the chosen axis.
        angle_start = rot_X ? euler_start.x : (rot_Y ? euler_start.y : euler_start.z);
        angle_en_cours = angle_start;

        // Each sound is enabled only when its clip is assigned.
        son_deplacement_ok = true;
        son_chute_ok = true;

        if (son_deplacement == null)
        {
            son_deplacement_ok = false;
        }
        if (son_chute == null)
        {
            son_chute_ok = false;
        }
    }

    public virtual void OnMouseEnter()
    {
        script_Curseur_Gestion_1.fnc_curseur_main_ouverte();

    }
    public virtual void OnMouseExit()
    {
        script_Curseur_Gestion_1.fnc_curseur_normal();

    }

    public virtual void OnMouseDown()
    {
        if (script_bouton_chaine.Chaine_Sortie == true)
        {
            return;
        }
        if (!script_validation_switch_collider_balcon_1.Validation_Var)
        {
            dragging = false;
        }
        else
        {
            if (position_max == true && bloquage_au_max == true)
            {
                return;
            }
            script_Curseur_Gestion_1.fnc_curseur_main_fermee();
            // A press at the limit with tombe_du_max plays the fall sound and makes the first
            // Update set the angle to angle_depart. Any other press continues from the current
            // angle.
            if (position_max == true && tombe_du_max == true)
            {
                if (son_chute_ok == true)
                {
                    audio.PlayOneShot(son_chute);
                }
                premier_passage = true;
            }
            else
            {
                premier_passage = false;
            }
            dragging = true;
            // Re-arms the movement sound, which Update plays at most once per press.
            son_deplacement_a_jouer = true;
        }
    }

    public virtual void OnMouseDrag()
    {
        if (script_bouton_chaine.Chaine_Sortie == true)
        {
            return;
        }
        if (!script_validation_switch_collider_balcon_1.Validation_Var)
        {
            dragging = false;
        }
        else
        {
            if (position_max == true && bloquage_au_max == true)
            {
                return;
            }
            script_Curseur_Gestion_1.fnc_curseur_main_fermee();
            dragging = true;
        }
    }

    public virtual void OnMouseUp()
    {
        if (script_bouton_chaine.Chaine_Sortie == true)
        {
            return;
        }
        if (!script_validation_switch_collider_balcon_1.Validation_Var)
        {
            dragging = false;
        }
        else
        {
            script_Curseur_Gestion_1.fnc_curseur_normal();

            dragging = false;
            // Released below the upper limit with tombe_pas_max set: the rotation, euler and angle
            // return to their start values and the fall sound plays.
            if (!position_max && tombe_pas_max == true)
            {
                transform.localEulerAngles = euler_start;
                euler = euler_start;
                angle_en_cours = angle_start;
                if (son_chute_ok == true)
                {
                    audio.PlayOneShot(son_chute);
                }
            }
        }
    }

    //-----------
    public virtual void Update()
    {
        if (!dragging)
        {
            return;
        }
        if (sens_souris == true)
        {
            if (rot_X == true)
            {
                angle_en_cours += Input.GetAxis("Mouse Y")*sensibilite;
            }
            if (rot_Y == true)
            {
                angle_en_cours -= Input.GetAxis("Mouse X")*sensibilite;
            }
            if (rot_Z == true)
            {
                // Z rotation follows horizontal mouse motion here, whatever the current angle.
                angle_en_cours += Input.GetAxis("Mouse X")*sensibilite;
            }
        }
        else
        {
            if (rot_X == true)
            {
                angle_en_cours -= Input.GetAxis("Mouse Y")*sensibilite;
            }
            if (rot_Y == true)
            {
                angle_en_cours += Input.GetAxis("Mouse X")*sensibilite;
            }
            if (rot_Z == true)
            {
                angle_en_cours -= Input.GetAxis("Mouse X")*sensibilite;
            }
        }
        // First frame after a restart from the limit: mouse motion is discarded and the angle
        // starts at angle_depart without clamping.
        if (premier_passage == true)
        {
            angle_en_cours = angle_depart;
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
        // Clamping caps the angle at limite_Up, so only the upper limit sets position_max.
        position_max = false;
        if (!(angle_en_cours < limite_Up))
        {
            position_max = true;
        }
        // PlayOneShot plays the sound even over other sounds; clearing the flag keeps it to once
        // per press.
        if (son_deplacement_ok == true && son_deplacement_a_jouer == true && !(angle_en_cours < limite_son_Dn) &&
            !(angle_en_cours > limite_son_Up))
        {
            audio.PlayOneShot(son_deplacement);
            son_deplacement_a_jouer = false;
        }
        transform.localEulerAngles = euler;
        premier_passage = false;
    }


    public virtual void Ferme_Regard()
    {
        // Restores the rotation read in Awake, with its angle, and plays the fall sound when a clip
        // exists.
        transform.localEulerAngles = euler_start;
        euler = euler_start;
        angle_en_cours = angle_start;
        position_max = false;
        if (son_chute_ok == true)
        {
            audio.PlayOneShot(son_chute);
        }
    }
}
