/*
 * Runs a three-stage switch puzzle. Each frame, Update compares the externally written
 * Inter_Nom_Clique against the switch that Inter_compteur expects; the counter runs from 1 to 10
 * across three groups of three switches. Finishing a group waits for the current alarm clip to
 * end, then swaps the beacon's clip, lowers the alarm count on alarmes_T1, records progress in the
 * three ZD_ENC_Enigme flags of Gestion_Niveau_1 and moves the Inter_Erreur=false marking to the
 * next three switches. Awake must run before Start: Awake marks all nine switches, then Start
 * reads the saved flags to pick the stage and clears the marking on that stage's switches.
 * Clearing the last group turns the indicator green, stops the beacon and restores the telescope's
 * astronaut view.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Inters_Gestion_1 : MonoBehaviour
{
    public GameObject Alarmes_T1_Objet;
    public GameObject Alarme_ONOFF_Objet;
    public GameObject Gyro_Objet;
    public AudioClip Alarme_3sons;
    public AudioClip Alarme_2sons;
    public AudioClip Alarme_1son;
    public Transform Flare_1;
    public Transform Flare_2;
    public Transform Flare_3;
    public Transform Flare_4;
    public Transform Flare_5;
    public Transform Flare_6;
    public Transform Spotlight;
    public GameObject Tel_Voyant_Rouge_Objet;
    public GameObject Tel_Voyant_Vert_Objet;
    public string Telescope_Vue_Objet_Nom = "telescope_vue";
    public Material Ecran_PWd_Mat;
    public string Telescope_Vue_Astronaute_Objet_Nom = "telescope_vue_astronaute";
    public Transform Ecran_lentille;
    public GameObject Inter1_Objet;
    public string Inter1_Nom = "xxx";
    public GameObject Inter2_Objet;
    public string Inter2_Nom = "xxx";
    public GameObject Inter3_Objet;
    public string Inter3_Nom = "xxx";
    public GameObject Inter4_Objet;
    public string Inter4_Nom = "xxx";
    public GameObject Inter5_Objet;
    public string Inter5_Nom = "xxx";
    public GameObject Inter6_Objet;
    public string Inter6_Nom = "xxx";
    public GameObject Inter7_Objet;
    public string Inter7_Nom = "xxx";
    public GameObject Inter8_Objet;
    public string Inter8_Nom = "xxx";
    public GameObject Inter9_Objet;
    public string Inter9_Nom = "xxx";
    /// <summary>
    /// Name of the last switch clicked. It is public and written outside this class, and it stays
    /// set across frames, so a stage-end branch that rewinds the counter sees the same name again
    /// on the next frame.
    /// </summary>
    public string Inter_Nom_Clique = "XXX";
    public Transform Gestion_Niveau_1_Objet;
    public bool Debug_On;
    private Gestion_Niveau_1 script_Gestion_Niveau_1;
    private GameObject telescope_vue_objet;
    private GameObject telescope_vue_astronaute_objet;
    private string inter_nom_precedent = "XXX";
    /// <summary>
    /// Index of the next switch to press: 1–3 is the first group, 4–6 the second and 7–9 the third.
    /// A value of 10 means solved and makes Update return early.
    /// </summary>
    private int Inter_compteur;
    /// <summary>
    /// Alarms still sounding, derived in Start from the saved flags; 3 means no progress.
    /// </summary>
    private int nb_alarmes = 3;
    private alarmes_T1 script_alarmes_T1;
    /// <summary>
    /// These three point at the switches of the current group. Each stage end sets them back to
    /// Inter_Erreur=true before repointing them at the next group.
    /// </summary>
    private Inter_Action_1 script_1_inter_Action_1;
    private Inter_Action_1 script_2_inter_Action_1;
    private Inter_Action_1 script_3_inter_Action_1;
    private Alarme_Inter script_Alarme_Inter;
    private BeaconLight_1 script_BeaconLight_1;
    /// <summary>
    /// Set once in Awake so that Update skips the wait-and-swap when the next clip is not assigned.
    /// </summary>
    private Boolean alarme_3sons_existe;
    private Boolean alarme_2sons_existe;
    private Boolean alarme_1son_existe;
    /// <summary>
    /// Original local z of the astronaut view, kept so the +10 offset applied in Start can be
    /// undone when the puzzle is solved.
    /// </summary>
    private float ecran_astronaute_z;
    private vues_telescope_1 script_vues_telescope_1;
    /// <summary>
    /// Latch: once the level reports loaded, this stays true even if Niveau_Charge later goes
    /// false; fin_descente latches the same way.
    /// </summary>
    private Boolean niveau_charge;
    private Boolean fin_descente;
    /// <summary>
    /// Caches components and marks all nine switches Inter_Erreur=true. Start, which runs after
    /// every Awake, then clears the mark only on the active group.
    /// </summary>
    public void Awake ()
    {
        script_vues_telescope_1 = ((vues_telescope_1) Ecran_lentille.GetComponent(typeof(vues_telescope_1)));
        script_Gestion_Niveau_1 = ((Gestion_Niveau_1) Gestion_Niveau_1_Objet.GetComponent(typeof(Gestion_Niveau_1)));
        alarme_3sons_existe = true;
        if (Alarme_3sons == null) alarme_3sons_existe = false;
        alarme_2sons_existe = true;
        if (Alarme_2sons == null) alarme_2sons_existe = false;
        alarme_1son_existe = true;
        if (Alarme_1son == null) alarme_1son_existe = false;
        script_alarmes_T1 = ((alarmes_T1) Alarmes_T1_Objet.GetComponent(typeof(alarmes_T1)));
        script_1_inter_Action_1 = ((Inter_Action_1) Inter1_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_1_inter_Action_1 = ((Inter_Action_1) Inter2_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_1_inter_Action_1 = ((Inter_Action_1) Inter3_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_1_inter_Action_1 = ((Inter_Action_1) Inter4_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_1_inter_Action_1 = ((Inter_Action_1) Inter5_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_1_inter_Action_1 = ((Inter_Action_1) Inter6_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_1_inter_Action_1 = ((Inter_Action_1) Inter7_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_1_inter_Action_1 = ((Inter_Action_1) Inter8_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_1_inter_Action_1 = ((Inter_Action_1) Inter9_Objet.GetComponent(typeof(Inter_Action_1)));
        script_1_inter_Action_1.Inter_Erreur = true;
        script_Alarme_Inter = ((Alarme_Inter) Alarme_ONOFF_Objet.GetComponent(typeof(Alarme_Inter)));
        script_BeaconLight_1 = ((BeaconLight_1) Gyro_Objet.GetComponent(typeof(BeaconLight_1)));
    }
    public void Start ()
    {
        telescope_vue_objet = GameObject.Find(Telescope_Vue_Objet_Nom);
        telescope_vue_astronaute_objet = GameObject.Find(Telescope_Vue_Astronaute_Objet_Nom);
        // Hides the astronaut view by pushing it 10 units further along local z; the solved branch
        // of Update puts it back.
        ecran_astronaute_z = telescope_vue_astronaute_objet.transform.localPosition.z;
        Vector3 position = telescope_vue_astronaute_objet.transform.localPosition;
        position.z = ecran_astronaute_z + 10;
        telescope_vue_astronaute_objet.transform.localPosition = position;
        Tel_Voyant_Rouge_Objet.renderer.material.color = Color.red;
        Tel_Voyant_Vert_Objet.renderer.material.color = Color.black;
        nb_alarmes = 3;
        // A later flag overrides an earlier one, so [true,true,false] gives nb_alarmes=1 and
        // [false,false,false] keeps 3.
        if (script_Gestion_Niveau_1.ZD_ENC_Enigme[0] == true) nb_alarmes = 2;
        if (script_Gestion_Niveau_1.ZD_ENC_Enigme[1] == true) nb_alarmes = 1;
        if (script_Gestion_Niveau_1.ZD_ENC_Enigme[2] == true) nb_alarmes = 0;
        // Saved stages resume one switch short of the group end, with Inter_Nom_Clique preset to
        // that switch's name. The first Update after loading therefore replays the stage-end
        // branch: with nb_alarmes=1, counter 6 and Inter6_Nom step to 7, load Alarme_1son and
        // enable switches 7–9.
        if (nb_alarmes == 0)
        {
            // Already solved: counter 9 with Inter9_Nom replays the final branch. That branch sets
            // switches 1–3, referenced here, back to Inter_Erreur=true and restores the telescope
            // view.
            Inter_compteur = 9;
            script_1_inter_Action_1 = ((Inter_Action_1) Inter1_Objet.GetComponent(typeof(Inter_Action_1)));
            script_2_inter_Action_1 = ((Inter_Action_1) Inter2_Objet.GetComponent(typeof(Inter_Action_1)));
            script_3_inter_Action_1 = ((Inter_Action_1) Inter3_Objet.GetComponent(typeof(Inter_Action_1)));
            inter_nom_precedent = "xxx";
            Inter_Nom_Clique = Inter9_Nom;
        }
        else if (nb_alarmes == 1)
        {
            Inter_compteur = 6;
            inter_nom_precedent = "xxx";
            Inter_Nom_Clique = Inter6_Nom;
            script_1_inter_Action_1 = ((Inter_Action_1) Inter7_Objet.GetComponent(typeof(Inter_Action_1)));
            script_2_inter_Action_1 = ((Inter_Action_1) Inter8_Objet.GetComponent(typeof(Inter_Action_1)));
            script_3_inter_Action_1 = ((Inter_Action_1) Inter9_Objet.GetComponent(typeof(Inter_Action_1)));
            script_1_inter_Action_1.Inter_Erreur = false;
            script_2_inter_Action_1.Inter_Erreur = false;
            script_3_inter_Action_1.Inter_Erreur = false;
        }
        else if (nb_alarmes == 2)
        {
            Inter_compteur = 3;
            inter_nom_precedent = "xxx";
            Inter_Nom_Clique = Inter3_Nom;
            script_1_inter_Action_1 = ((Inter_Action_1) Inter4_Objet.GetComponent(typeof(Inter_Action_1)));
            script_2_inter_Action_1 = ((Inter_Action_1) Inter5_Objet.GetComponent(typeof(Inter_Action_1)));
            script_3_inter_Action_1 = ((Inter_Action_1) Inter6_Objet.GetComponent(typeof(Inter_Action_1)));
            script_1_inter_Action_1.Inter_Erreur = false;
            script_2_inter_Action_1.Inter_Erreur = false;
            script_3_inter_Action_1.Inter_Erreur = false;
        }
        else if (nb_alarmes == 3)
        {
            Inter_compteur = 1;
            inter_nom_precedent = "xxx";
            Inter_Nom_Clique = "yyy";
            script_1_inter_Action_1 = ((Inter_Action_1) Inter1_Objet.GetComponent(typeof(Inter_Action_1)));
            script_2_inter_Action_1 = ((Inter_Action_1) Inter2_Objet.GetComponent(typeof(Inter_Action_1)));
            script_3_inter_Action_1 = ((Inter_Action_1) Inter3_Objet.GetComponent(typeof(Inter_Action_1)));
            script_1_inter_Action_1.Inter_Erreur = false;
            script_2_inter_Action_1.Inter_Erreur = false;
            script_3_inter_Action_1.Inter_Erreur = false;
        }
        else
        {
            // Any other value starts from the first switch with group 1–3 active, the same as no
            // progress.
            Inter_compteur = 1;
            inter_nom_precedent = "xxx";
            Inter_Nom_Clique = "yyy";
            script_1_inter_Action_1 = ((Inter_Action_1) Inter1_Objet.GetComponent(typeof(Inter_Action_1)));
            script_2_inter_Action_1 = ((Inter_Action_1) Inter2_Objet.GetComponent(typeof(Inter_Action_1)));
            script_3_inter_Action_1 = ((Inter_Action_1) Inter3_Objet.GetComponent(typeof(Inter_Action_1)));
            script_1_inter_Action_1.Inter_Erreur = false;
            script_2_inter_Action_1.Inter_Erreur = false;
            script_3_inter_Action_1.Inter_Erreur = false;
        }
    }
    public void Update ()
    {
        if (script_Gestion_Niveau_1.Niveau_Charge == true && !niveau_charge) niveau_charge = true;
        if (script_Alarme_Inter.Alarme_Fin_Descente == true && !fin_descente) fin_descente = true;
        // Restarts the beacon clip whenever it has stopped while the alarm is active, the descent
        // has ended and the level is loaded. This loops the alarm until a stage end clears
        // Alarme_Active.
        if (Gyro_Objet.audio.isPlaying != true && script_Alarme_Inter.Alarme_Active == true && fin_descente == true && niveau_charge == true && Inter_compteur <= 9) Gyro_Objet.audio.Play();
        // No switch is evaluated before the level is loaded or after the puzzle is solved. A click
        // on any name other than the expected one leaves the counter unchanged.
        if (inter_nom_precedent == Inter_Nom_Clique || Inter_compteur >= 10 || !niveau_charge) return;
        if (Inter_compteur == 1)
        {
            if (Inter1_Nom == Inter_Nom_Clique) Inter_compteur++;
        }
        else if (Inter_compteur == 2)
        {
            if (Inter2_Nom == Inter_Nom_Clique) Inter_compteur++;
        }
        else if (Inter_compteur == 3)
        {
            if (Inter3_Nom == Inter_Nom_Clique) Inter_compteur++;
            if (Inter_compteur == 4)
            {
                // Clearing Alarme_Active first stops the loop above from restarting the old clip,
                // so the wait below ends when the current play finishes.
                script_Alarme_Inter.Alarme_Active = false;
                if (alarme_2sons_existe == true)
                {
                    if (Gyro_Objet.audio.isPlaying == true)
                    {
                        // Rewinding to 3 and returning retries on the next frame: Inter_Nom_Clique
                        // still holds Inter3_Nom, so the counter steps to 4 again until the clip
                        // has stopped.
                        Inter_compteur = 3;
                        return;
                    }
                    Gyro_Objet.audio.clip = Alarme_2sons;
                    script_Alarme_Inter.Alarme_Active = true;
                }
                // Without a two-tone clip this point is reached at once, and the alarm stays
                // inactive.
                script_alarmes_T1.Nb_Alarmes = 2;
                // The saved flags become [true,false,false], which Start maps to nb_alarmes=2 in
                // the next session.
                script_Gestion_Niveau_1.ZD_ENC_Enigme[0] = true;
                script_Gestion_Niveau_1.ZD_ENC_Enigme[1] = false;
                script_Gestion_Niveau_1.ZD_ENC_Enigme[2] = false;
                // Hands the Inter_Erreur=false marking from switches 1–3 to switches 4–6.
                script_1_inter_Action_1.Inter_Erreur = true;
                script_2_inter_Action_1.Inter_Erreur = true;
                script_3_inter_Action_1.Inter_Erreur = true;
                script_1_inter_Action_1 = ((Inter_Action_1) Inter4_Objet.GetComponent(typeof(Inter_Action_1)));
                script_2_inter_Action_1 = ((Inter_Action_1) Inter5_Objet.GetComponent(typeof(Inter_Action_1)));
                script_3_inter_Action_1 = ((Inter_Action_1) Inter6_Objet.GetComponent(typeof(Inter_Action_1)));
                script_1_inter_Action_1.Inter_Erreur = false;
                script_2_inter_Action_1.Inter_Erreur = false;
                script_3_inter_Action_1.Inter_Erreur = false;
            }
        }
        else if (Inter_compteur == 4)
        {
            if (Inter4_Nom == Inter_Nom_Clique) Inter_compteur++;
        }
        else if (Inter_compteur == 5)
        {
            if (Inter5_Nom == Inter_Nom_Clique) Inter_compteur++;
        }
        else if (Inter_compteur == 6)
        {
            if (Inter6_Nom == Inter_Nom_Clique) Inter_compteur++;
            if (Inter_compteur == 7)
            {
                script_Alarme_Inter.Alarme_Active = false;
                if (alarme_1son_existe == true)
                {
                    if (Gyro_Objet.audio.isPlaying == true)
                    {
                        // Same wait as the first stage end, retried with Inter6_Nom.
                        Inter_compteur = 6;
                        return;
                    }
                    Gyro_Objet.audio.clip = Alarme_1son;
                    script_Alarme_Inter.Alarme_Active = true;
                }
                script_alarmes_T1.Nb_Alarmes = 1;
                // The saved flags become [true,true,false], which Start maps to nb_alarmes=1.
                script_Gestion_Niveau_1.ZD_ENC_Enigme[0] = true;
                script_Gestion_Niveau_1.ZD_ENC_Enigme[1] = true;
                script_Gestion_Niveau_1.ZD_ENC_Enigme[2] = false;
                script_1_inter_Action_1.Inter_Erreur = true;
                script_2_inter_Action_1.Inter_Erreur = true;
                script_3_inter_Action_1.Inter_Erreur = true;
                script_1_inter_Action_1 = ((Inter_Action_1) Inter7_Objet.GetComponent(typeof(Inter_Action_1)));
                script_2_inter_Action_1 = ((Inter_Action_1) Inter8_Objet.GetComponent(typeof(Inter_Action_1)));
                script_3_inter_Action_1 = ((Inter_Action_1) Inter9_Objet.GetComponent(typeof(Inter_Action_1)));
                script_1_inter_Action_1.Inter_Erreur = false;
                script_2_inter_Action_1.Inter_Erreur = false;
                script_3_inter_Action_1.Inter_Erreur = false;
            }
        }
        else if (Inter_compteur == 7)
        {
            if (Inter7_Nom == Inter_Nom_Clique) Inter_compteur++;
        }
        else if (Inter_compteur == 8)
        {
            if (Inter8_Nom == Inter_Nom_Clique) Inter_compteur++;
        }
        else if (Inter_compteur == 9)
        {
            if (Inter9_Nom == Inter_Nom_Clique) Inter_compteur++;
            if (Inter_compteur == 10)
            {
                script_alarmes_T1.Nb_Alarmes = 0;
                script_Gestion_Niveau_1.ZD_ENC_Enigme[0] = true;
                script_Gestion_Niveau_1.ZD_ENC_Enigme[1] = true;
                script_Gestion_Niveau_1.ZD_ENC_Enigme[2] = true;
                script_1_inter_Action_1.Inter_Erreur = true;
                script_2_inter_Action_1.Inter_Erreur = true;
                script_3_inter_Action_1.Inter_Erreur = true;
                Tel_Voyant_Rouge_Objet.renderer.material.color = Color.black;
                Tel_Voyant_Vert_Objet.renderer.material.color = Color.green;
                script_Alarme_Inter.Alarme_Active = false;
                // While the clip plays, the counter goes back to 9 and this branch reruns each
                // frame; because Alarme_Active is already false, the sound is not restarted.
                if (Gyro_Objet.audio.isPlaying == true) Inter_compteur = 9;
                else
                {
                    Gyro_Objet.audio.Stop();
                    script_BeaconLight_1.Lancer_Gyro = false;
                    script_BeaconLight_1.Allumer_NOT_Eteindre_Gyro = false;
                    // Swapping the screen material, moving the astronaut view back to its saved z
                    // and then setting Vue_Astronaute_OK opens the telescope view.
                    telescope_vue_objet.renderer.material = Ecran_PWd_Mat;
                    Vector3 position = telescope_vue_astronaute_objet.transform.localPosition;
                    position.z = ecran_astronaute_z;
                    telescope_vue_astronaute_objet.transform.localPosition = position;
                    script_vues_telescope_1.Vue_Astronaute_OK = true;
                }
            }
        }
    }
}
