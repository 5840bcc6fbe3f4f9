/*
 * Runs a password panel that opens a door made of two parts. Each click toggles the panel. Turning
 * it on compares Password_Tape with Password_Porte; on a match with no active alarms it marks the
 * puzzle solved in the level manager's ZD_ENC_Enigme[3] and starts the door. Update then drives
 * porte_LEM_1 and then porte_LEM_2. Start reads the same flag, so a puzzle already solved reopens
 * the door without its sound.
 */
using UnityEngine;

[System.Serializable]
public class ON_OFF_pwd : MonoBehaviour {




public string Curseur_Objet_Nom;
public string Dust_Storm_Sound_Nom;
public float Dust_Storm_Sound_Volume_PorteOuverte;
public GameObject Tableau_Alarmes;
public GameObject Tableau_Objet;
public Texture TabText_OFF;
public Texture TabText_ERROR;
public Texture TabText_OPEN;
public GameObject Audio_Source_Objet;
public AudioClip son_ON;
public AudioClip son_OFF;
public Transform Porte_Objet;
public GameObject Porte_Son_Objet;
public AudioClip Porte_Son;
public string Password_Porte;
public bool Password_OK;
public string Password_Tape;
public int Num_Chiffre;
public Transform Gestion_Niveau_1_Objet;
public bool Debug_ON;
private Gestion_Niveau_1 script_Gestion_Niveau_1;
private GameObject curseur_objet;
private Curseur_Gestion_1 script_Curseur_Gestion_1;
private bool son_ON_existe;
private bool son_OFF_existe;
private bool son_porte_existe;
private bool bouton_ON;
private porte_LEM_1 script_porte_LEM_1;
private porte_LEM_2 script_porte_LEM_2;
/// <summary>
/// Set while the door sequence should run; Update clears it once the second part reports EnPlace.
/// </summary>
private bool activer_porte;
/// <summary>
/// Stops the second part from being activated again on later frames while the first part stays in
/// place.
/// </summary>
private bool porte_2_activee;
private alarmes_T1 script_alarmes_T1;
private AudioSource audiosource_Dust_Storm_Sound;
public ON_OFF_pwd()
{
Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
Dust_Storm_Sound_Nom = "Dust Storm Sound";
Dust_Storm_Sound_Volume_PorteOuverte = 0.7f;
Password_Porte = "260253";
Password_Tape = string.Empty;
this.Num_Chiffre = 1;
son_ON_existe = true;
son_OFF_existe = true;
son_porte_existe = true;
}

public virtual void Awake(){
	script_Gestion_Niveau_1 = (Gestion_Niveau_1) Gestion_Niveau_1_Objet.GetComponent(typeof(Gestion_Niveau_1));
	curseur_objet  = GameObject.Find(Curseur_Objet_Nom);
	script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
	son_ON_existe = true;
	if (son_ON == null) son_ON_existe = false;
	son_OFF_existe = true;
	if (son_OFF == null) son_OFF_existe = false;
		// The clip is assigned to the door's source once here, and Update assigns it again before
		// each play.
		if (Porte_Son == null) son_porte_existe = false;
		else
		{
		Porte_Son_Objet.audio.clip = Porte_Son;
		son_porte_existe = true;
		}
	// Throws if no active object has the name Dust_Storm_Sound_Nom or if that object has no
	// AudioSource.
	audiosource_Dust_Storm_Sound = (AudioSource) GameObject.Find(Dust_Storm_Sound_Nom).GetComponent(typeof(AudioSource));
	script_porte_LEM_1 = (porte_LEM_1) Porte_Objet.GetComponent(typeof(porte_LEM_1));
	script_porte_LEM_2 = (porte_LEM_2) Porte_Objet.GetComponent(typeof(porte_LEM_2));
	script_alarmes_T1 = (alarmes_T1) Tableau_Alarmes.GetComponent(typeof(alarmes_T1));
	bouton_ON = false;
}

public virtual void Start(){
	Password_OK = script_Gestion_Niveau_1.ZD_ENC_Enigme[3];
	if (Password_OK == true) 		{
		// Clearing the sound flag makes the reopening at load silent.
		son_porte_existe = false;
		activer_porte = true;
	}
}

public virtual void OnMouseEnter(){
		script_Curseur_Gestion_1.fnc_curseur_normal();
}

public virtual void OnMouseExit(){
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
}

public virtual void OnMouseDown(){
 			script_Curseur_Gestion_1.fnc_curseur_main_fermee();
 			if (bouton_ON == true) 			{
 				bouton_ON = false;
	  			if (son_OFF_existe == true) 				{
 					Audio_Source_Objet.audio.clip = son_OFF;
 					Audio_Source_Objet.audio.Play();
				}
					Tableau_Objet.renderer.material.mainTexture = TabText_OFF;
 			}
 			else
 			{
 			bouton_ON = true;
	  			if (son_ON_existe == true) 					{
 					Audio_Source_Objet.audio.clip = son_ON;
 					Audio_Source_Objet.audio.Play();
				}
 				// All three must hold: an exact string match, zero alarms from alarmes_T1, and not
 				// yet solved, so a second success does not start the door again.
 				if (Password_Porte == Password_Tape &&  script_alarmes_T1.Nb_Alarmes == 0 && Password_OK == false)
 				{
 					Password_OK = true;
 					script_Gestion_Niveau_1.ZD_ENC_Enigme[3] = true;
  					activer_porte = true;
				}
 				// Once solved, every later power-on shows OPEN, even if the typed code changes.
 				if (Password_OK == true) 					{
					Tableau_Objet.renderer.material.mainTexture = TabText_OPEN;
					}
					else
					{
					Tableau_Objet.renderer.material.mainTexture = TabText_ERROR;
					}
 			}
}

public virtual void Update(){
  		if (activer_porte == true) 		{
 			// Starts the first part only while it is neither active nor in place. The dust storm
 			// volume is raised to Dust_Storm_Sound_Volume_PorteOuverte (0.7 by default), and the
 			// second part is reset.
 			if (script_porte_LEM_1.Activer == false &&  script_porte_LEM_1.EnPlace== false)
 			{
 	  		if (son_porte_existe == true) 
  				{
 				Porte_Son_Objet.audio.clip = Porte_Son;
 				Porte_Son_Objet.audio.Play();
  				}
 				audiosource_Dust_Storm_Sound.volume = Dust_Storm_Sound_Volume_PorteOuverte;
 				script_porte_LEM_2.EnPlace = false;
 				porte_2_activee = false;
 				script_porte_LEM_1.Activer = true;
			}
			if (script_porte_LEM_1.EnPlace == true && script_porte_LEM_2.EnPlace == false && porte_2_activee == false)
			{
				porte_2_activee = true;
				script_porte_LEM_2.Activer = true;
			}
			if (script_porte_LEM_2.EnPlace == true) activer_porte = false;
		}
}

public virtual void Main(){

}
}
