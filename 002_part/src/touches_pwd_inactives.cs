/*
 * Pad key that gives cursor feedback and an optional click sound on click, but changes neither the
 * slots nor the typed text.
 */
using UnityEngine;


public class touches_pwd_inactives : MonoBehaviour
{

    public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";

    public GameObject Audio_Source_Objet;
    public AudioClip son_ON;

    private GameObject curseur_objet;
    private Curseur_Gestion_1 script_Curseur_Gestion_1;

    private bool son_ON_existe = true;

    public void Awake()
    {
        curseur_objet = GameObject.Find(Curseur_Objet_Nom);
        script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));

        son_ON_existe = true;
        // Without a clip, the click skips audio. With a clip, Audio_Source_Objet must carry an
        // audio component.
        if (son_ON == null) son_ON_existe = false;
    }


    public void OnMouseEnter()
    {
        script_Curseur_Gestion_1.fnc_curseur_normal();
    }

    public void OnMouseExit()
    {
        script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
    }

    public void OnMouseDown()
    {
        script_Curseur_Gestion_1.fnc_curseur_main_fermee();
        if (son_ON_existe == true)
        {
            Audio_Source_Objet.audio.clip = son_ON;
            Audio_Source_Objet.audio.Play();
        }
    }
}
