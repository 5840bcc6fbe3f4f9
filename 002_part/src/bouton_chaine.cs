/*
 * Runs a one-time chain-release puzzle step. A click starts the sequence only when both indicator
 * lights show material_rouge and the lever sits at its start angle. Update then slides three parts
 * in order (wheel, chain lock, chain links), each by a timed Lerp, plays two optional sounds,
 * resets the Rope2 endpoints and calls Ferme_Regard on Rot_simple1. When every stage is done it
 * switches off the lights, makes the balcon barrier a trigger and writes the result to index 0 of
 * Gestion_Niveau_1.ZD_ENC_Enigme, which Start reads on the next load to restore the finished or
 * hidden state.
 */
using System;

using UnityEngine;
using Boo.Lang;

[Serializable]
public class bouton_chaine : MonoBehaviour
{   public GameObject voyant_1;
    public GameObject voyant_2;
    public Material material_rouge;
    public Material material_eteind;
    public Transform levier;
    public string axe_rotation_levier;
    public float angle_depart_levier;
    public Transform Molette_Butee_Objet;
    public float Molette_Deplacement_Temps_S;
    public AudioClip molette_son;
    public Transform Blocage_Chaine_Objet;
    public Transform Blocage_Chaine_Butee_Objet;
    public float Blocage_Chaine_Deplacement_Temps_S;
    public Transform Maillons_Objet;
    public Transform Maillons_Butee_Objet;
    public float Maillons_Deplacement_Temps_S;
    public GameObject Barriere_Balcon;
    public GameObject chaine_cachee;
    public Transform Point_A;
    public Transform Point_B;
    public Transform Point_A_Cache_Objet;
    public Transform Point_B_Cache_Objet;
    public AudioClip chaine_son;
    public GameObject Regard_Fonte_Objet;
    public GameObject Gestion_Niveau_2_Objet;
    public string Curseur_Objet_Nom;
    /// <summary>
    /// True once the chain is out. It is loaded from the level state in Start, and once set it
    /// blocks further clicks and Update work.
    /// </summary>
    public bool Chaine_Sortie;
    public bool Debug_On;
    private Gestion_Niveau_1 script_Gestion_Niveau_1;
    private GameObject curseur_objet;
    private Curseur_Gestion_1 script_Curseur_Gestion_1;
    private Rot_simple1 script_Rot_simple1;
    private Rope2 script_Rope2;
    /// <summary>
    /// pas_d_action stays true until a valid click and is never set back in this class after that,
    /// so one click launches the whole sequence. The pas_son flags mean either no clip or the clip
    /// already played.
    /// </summary>
    private bool voyants_ok;
    private bool pas_d_action;
    private bool pas_son_molette;
    private bool pas_son_chaine;
    private Vector3 euler;
    private Vector3 molette_depart_pos;
    private Vector3 molette_butee_pos;
    /// <summary>
    /// Each animated part keeps a start time set on its first moving frame, a first-pass flag and
    /// an end-reached flag; Update advances a stage only after the previous stage's flag is set.
    /// </summary>
    private float molette_time_depart;
    private bool molette_1er_passage;
    private Vector3 blocage_chaine_depart_pos;
    private Vector3 blocage_chaine_butee_pos;
    private float blocage_chaine_time_depart;
    private bool blocage_chaine_1er_passage;
    private Vector3 maillons_depart_pos;
    private Vector3 maillons_butee_pos;
    private float maillons_time_depart;
    private bool maillons_1er_passage;
    private Vector3 Point_A_position;
    private Quaternion Point_A_rotation;
    private Vector3 Point_B_position;
    private Quaternion Point_B_rotation;
    private bool position_depart_levier;
    private bool molette_butee;
    private bool blocage_chaine_butee;
    private bool maillons_butee;
    public bouton_chaine()
    {
        this.axe_rotation_levier = "X";
        this.Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
        this.voyants_ok = true;
        this.pas_d_action = true;
        this.euler = default(Vector3);
    }

    public virtual void Awake()
    {
        this.script_Gestion_Niveau_1 = (Gestion_Niveau_1)this.Gestion_Niveau_2_Objet.GetComponent(typeof(Gestion_Niveau_1));
        this.curseur_objet = GameObject.Find(this.Curseur_Objet_Nom);
        this.script_Curseur_Gestion_1 = (Curseur_Gestion_1)this.curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
        this.script_Rot_simple1 = (Rot_simple1)this.Regard_Fonte_Objet.GetComponent(typeof(Rot_simple1));
        this.script_Rope2 = (Rope2)this.chaine_cachee.transform.GetComponent(typeof(Rope2));
        // A missing clip is treated as already played, so Update never assigns a null clip.
        this.pas_son_molette = false;
        if (this.molette_son == null)
        {
            this.pas_son_molette = true;
        }

        this.pas_son_chaine = false;
        if (this.chaine_son == null)
        {
            this.pas_son_chaine = true;
        }

        // The wheel being moved is this component's own transform; its start and end local
        // positions are fixed here, before any movement.
        this.molette_depart_pos = this.transform.localPosition;
        this.molette_butee_pos = this.Molette_Butee_Objet.transform.localPosition;
        this.blocage_chaine_depart_pos = this.Blocage_Chaine_Objet.transform.localPosition;
        this.blocage_chaine_butee_pos = this.Blocage_Chaine_Butee_Objet.transform.localPosition;
        this.maillons_depart_pos = this.Maillons_Objet.transform.localPosition;
        this.maillons_butee_pos = this.Maillons_Butee_Objet.transform.localPosition;
        // Rope endpoint local poses are saved here so Update can put the rope back exactly where
        // it was authored.
        this.Point_A_position = this.Point_A.transform.localPosition;
        this.Point_A_rotation = this.Point_A.transform.localRotation;
        this.Point_B_position = this.Point_B.transform.localPosition;
        this.Point_B_rotation = this.Point_B.transform.localRotation;
        return;
    }

    public virtual void Start()
    {
        // Index 0 of the shared level array holds whether this chain was already released.
        this.Chaine_Sortie = this.script_Gestion_Niveau_1.ZD_ENC_Enigme[0];
        if (this.Chaine_Sortie == true)
        {
            // A trigger collider no longer blocks physically, so the balcony passage is open when
            // the chain is already out.
            this.Barriere_Balcon.collider.isTrigger = true;
        }
        else
        {
            this.script_Rope2.enabled = false;
            this.script_Rope2.isPointARestrained = true;
            this.script_Rope2.isPointARestrained = true;
            // Chain not yet released: endpoints are moved to the hidden marker positions in world
            // space while Rope2 is disabled, then the rope is re-enabled there.
            this.Point_A.transform.position = this.Point_A_Cache_Objet.transform.position;
            this.Point_B.transform.position = this.Point_B_Cache_Objet.transform.position;
            this.script_Rope2.enabled = true;
        }

        // Clicks from the previous session never carry over; a new valid click is always needed.
        this.pas_d_action = true;
        return;
    }

    public virtual void OnMouseEnter()
    {
        if (!this.Chaine_Sortie)
        {
            this.script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
        }
        else
        {
            this.script_Curseur_Gestion_1.fnc_curseur_normal();
        }

        return;
    }

    public virtual void OnMouseExit()
    {
        this.script_Curseur_Gestion_1.fnc_curseur_normal();
        return;
    }

    public virtual void OnMouseDown()
    {
        this.script_Curseur_Gestion_1.fnc_curseur_main_fermee();
        if (this.Chaine_Sortie == true)
        {
            return;
        }

        this.voyants_ok = true;
        this.position_depart_levier = false;
        // Reading renderer.material gives an instanced copy whose name ends in " (Instance)";
        // stripping that lets the name match the material_rouge asset. Both lights must be red.
        if (this.voyant_1.renderer.material.name.Replace(" (Instance)", string.Empty) != this.material_rouge.name || this.voyant_2.renderer.material.name.Replace(" (Instance)", string.Empty) != this.material_rouge.name)
        {
            this.voyants_ok = false;
        }
        else
        {
            this.euler = this.levier.localEulerAngles;
            // The axis letter is accepted in either case. X and Z need an exact float match of the
            // local Euler angle, while Y accepts any angle at or above angle_depart_levier
            // (localEulerAngles are 0 to 360).
            if (this.axe_rotation_levier == "X")
            {
                if (this.euler.x == this.angle_depart_levier)
                {
                    this.position_depart_levier = true;
                }
            }
            else if (this.axe_rotation_levier == "x")
            {
                if (this.euler.x == this.angle_depart_levier)
                {
                    this.position_depart_levier = true;
                }
            }
            else if (this.axe_rotation_levier == "Y")
            {
                if (!(this.euler.y < this.angle_depart_levier))
                {
                    this.position_depart_levier = true;
                }
            }
            else if (this.axe_rotation_levier == "y")
            {
                if (!(this.euler.y < this.angle_depart_levier))
                {
                    this.position_depart_levier = true;
                }
            }
            else if (this.axe_rotation_levier == "Z")
            {
                if (this.euler.z == this.angle_depart_levier)
                {
                    this.position_depart_levier = true;
                }
            }
            else if (this.axe_rotation_levier == "z" && this.euler.z == this.angle_depart_levier)
            {
                this.position_depart_levier = true;
            }
        }

        // Both conditions are required; otherwise the click only changes the cursor.
        if (this.voyants_ok == true && this.position_depart_levier == true)
        {
            this.pas_d_action = false;
        }

        return;
    }

    public virtual void OnMouseUp()
    {
        this.script_Curseur_Gestion_1.fnc_curseur_normal();
        return;
    }

    public virtual void Update()
    {
        // Once Chaine_Sortie is set, this early return stops all the stages, so the completion
        // block below runs a single time.
        if (this.pas_d_action == true || this.Chaine_Sortie == true)
        {
            return;
        }

        if (!this.pas_son_molette)
        {
            this.levier.audio.clip = this.molette_son;
            this.levier.audio.Play();
            this.pas_son_molette = true;
        }

        if (!this.molette_butee)
        {
            if (this.transform.localPosition != this.molette_butee_pos)
            {
                if (!this.molette_1er_passage)
                {
                    this.molette_time_depart = Time.time;
                    this.molette_1er_passage = true;
                }

                // Lerp clamps t to 0..1. Example: with a 2 s travel time and 1 s elapsed, t is 0.5
                // and the wheel is halfway. Once t reaches 1 the position equals the end exactly,
                // so the next frame sets molette_butee.
                this.transform.localPosition = Vector3.Lerp(this.molette_depart_pos, this.molette_butee_pos, (Time.time - this.molette_time_depart) / this.Molette_Deplacement_Temps_S);
            }
            else
            {
                this.molette_butee = true;
            }
        }

        // Starts only after the wheel has reached its end, so the three moves play one after
        // another, not together.
        if (this.molette_butee == true && !this.blocage_chaine_butee)
        {
            if (this.Blocage_Chaine_Objet.transform.localPosition != this.blocage_chaine_butee_pos)
            {
                if (!this.blocage_chaine_1er_passage)
                {
                    this.blocage_chaine_time_depart = Time.time;
                    this.blocage_chaine_1er_passage = true;
                }

                this.Blocage_Chaine_Objet.transform.localPosition = Vector3.Lerp(this.blocage_chaine_depart_pos, this.blocage_chaine_butee_pos, (Time.time - this.blocage_chaine_time_depart) / this.Blocage_Chaine_Deplacement_Temps_S);
            }
            else
            {
                this.blocage_chaine_butee = true;
            }
        }

        if (this.blocage_chaine_butee == true && !this.maillons_butee)
        {
            // The chain sound replaces the wheel sound on the same lever AudioSource.
            if (!this.pas_son_chaine)
            {
                this.levier.audio.clip = this.chaine_son;
                this.levier.audio.Play();
                this.pas_son_chaine = true;
            }

            if (this.Maillons_Objet.transform.localPosition != this.maillons_butee_pos)
            {
                if (!this.maillons_1er_passage)
                {
                    this.maillons_time_depart = Time.time;
                    this.maillons_1er_passage = true;
                }

                this.Maillons_Objet.transform.localPosition = Vector3.Lerp(this.maillons_depart_pos, this.maillons_butee_pos, (Time.time - this.maillons_time_depart) / this.Maillons_Deplacement_Temps_S);
            }
            else if (!this.levier.audio.isPlaying)
            {
                this.maillons_butee = true;
                // Rope2 is disabled and both ends are pinned while the endpoints snap back to
                // their saved poses; then only end B is freed and the rope is re-enabled from the
                // restored layout.
                this.script_Rope2.enabled = false;
                this.script_Rope2.isPointARestrained = true;
                this.script_Rope2.isPointBRestrained = true;
                this.Point_B.transform.localPosition = this.Point_B_position;
                this.Point_B.transform.localRotation = this.Point_B_rotation;
                this.Point_A.transform.localPosition = this.Point_A_position;
                this.Point_A.transform.localRotation = this.Point_A_rotation;
                this.script_Rope2.isPointBRestrained = false;
                this.script_Rope2.enabled = true;
                this.script_Rot_simple1.Ferme_Regard();
            }
        }

        if (this.molette_butee == true && this.blocage_chaine_butee == true && this.maillons_butee == true)
        {
            this.Chaine_Sortie = true;
            // Written back to the shared level array so Start restores the released state next
            // time.
            this.script_Gestion_Niveau_1.ZD_ENC_Enigme[0] = true;
            // Assigning material_eteind also makes the red-light check in OnMouseDown fail from
            // now on.
            this.voyant_1.renderer.material = this.material_eteind;
            this.voyant_2.renderer.material = this.material_eteind;
            this.Barriere_Balcon.collider.isTrigger = true;
        }

        return;
    }

    public virtual void Main()
    {
    }

}
