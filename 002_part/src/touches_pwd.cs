/*
 * Digit key of a six-slot code pad. The current slot number and the typed text live in the
 * ON_OFF_pwd component on Num_chiffre_Objet, so every key works on the same state. A click reads
 * that state and paints this key's texture into the current slot. It then appends Valeur_Touche,
 * advances the slot with a wrap after six, and writes both values back. The cursor manager is
 * found by name in Awake, and the click sound plays only when a clip is assigned.
 */
using UnityEngine;


public class touches_pwd : MonoBehaviour{

	public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";

	public GameObject Chiffre_1_Objet;
	public GameObject Chiffre_2_Objet;
	public GameObject Chiffre_3_Objet;
	public GameObject Chiffre_4_Objet;
	public GameObject Chiffre_5_Objet;
	public GameObject Chiffre_6_Objet;

	public Texture Nombre_Texture;
	public GameObject Num_chiffre_Objet;
	public string Valeur_Touche = "";
	
	public GameObject Audio_Source_Objet;
	public AudioClip son_ON;
	
	private GameObject curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	
	private bool son_ON_existe = true;

	private int num_chiffre_encours = 1;
    private ON_OFF_pwd script_ON_OFF_pwd;

    private string texte_password_tape = "123456";

	public void Awake() {
		curseur_objet = GameObject.Find(Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		
		son_ON_existe = true;
		if (son_ON == null)son_ON_existe = false;

        script_ON_OFF_pwd = (ON_OFF_pwd)Num_chiffre_Objet.GetComponent(typeof(ON_OFF_pwd));
	}
	
	
	public void OnMouseEnter () {
		script_Curseur_Gestion_1.fnc_curseur_normal();
	}
	
	public void OnMouseExit () {
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}
	
	public void OnMouseDown () {

		script_Curseur_Gestion_1.fnc_curseur_main_fermee();

        num_chiffre_encours = script_ON_OFF_pwd.Num_Chiffre;
        texte_password_tape = script_ON_OFF_pwd.Password_Tape;

        // Slot 1 or lower means a fresh entry, so the earlier text is dropped before this key is
        // appended.
        if (num_chiffre_encours <= 1) { texte_password_tape = string.Empty; }

        if (son_ON_existe == true) {
			Audio_Source_Objet.audio.clip = son_ON;
			Audio_Source_Objet.audio.Play();
		}
		switch(num_chiffre_encours){
		case 1:
			Chiffre_1_Objet.renderer.material.mainTexture = Nombre_Texture;
			break;
		case 2:
			Chiffre_2_Objet.renderer.material.mainTexture = Nombre_Texture;
			break;
		case 3:
			Chiffre_3_Objet.renderer.material.mainTexture = Nombre_Texture;
			break;
		case 4:
			Chiffre_4_Objet.renderer.material.mainTexture = Nombre_Texture;
			break;
		case 5:
			Chiffre_5_Objet.renderer.material.mainTexture = Nombre_Texture;
			break;
		case 6:
			Chiffre_6_Objet.renderer.material.mainTexture = Nombre_Texture;
			break;
		// For a slot outside 1..6, this paints slot 1 and sets 0 so the increment below gives 1.
		// The next press then starts a fresh entry on slot 1 again.
		default:
			Chiffre_1_Objet.renderer.material.mainTexture = Nombre_Texture;
			num_chiffre_encours = 0;
			break;			
		}
		
		num_chiffre_encours ++;
		
		// Slot 6 followed by a press gives 7, which wraps to 1. For example, with slot 6 and
		// "12345", the text becomes "12345" plus this key, and the next press clears it.
		if (num_chiffre_encours >= 7)num_chiffre_encours = 1;

        texte_password_tape = texte_password_tape + Valeur_Touche;

        script_ON_OFF_pwd.Num_Chiffre = num_chiffre_encours;
        script_ON_OFF_pwd.Password_Tape = texte_password_tape;
	}
}
