/*
 * Clickable object that switches to the telescope view. A click hides the two fade screens and
 * shows both telescope view objects. It asks CrossFade_1 to switch to the camera named camera_zero
 * and zeroes mouse-look sensitivity on the player and its camera. It starts the astronaut flipbook
 * once, if allowed. Awake looks up every object by name. Start saves the sensitivities so that
 * Valide_Sensibilite_FrstPerso_FrstCam can restore them. The return object saves its own copies
 * and restores them when it is clicked.
 */
using UnityEngine;

public class vues_telescope_1 : MonoBehaviour {

	public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";

	public GameObject Frst_Pers_Objet;
	public GameObject Frst_Pers_Cam_Objet;

	public string camera_zero_Objet_Nom = "camera_zero";
	public string telescope_vue_Objet_Nom = "telescope_vue";
	public string telescope_vue_astronaute_Objet_Nom = "telescope_vue_astronaute";
	public string Ecran_Noir_Fade_Objet_Nom = "Ecran_Noir_Fade";
	public string Ecran_Logo_Fade_Objet_Nom = "Ecran_Logo_Fade";
	public bool VueAstro_1SEULE_FOIS = false;
	public bool Vue_Astronaute_OK = false;
	public string CrossFade_1_Objet_Nom = "crossFade_1_objet";
	public bool Debug_On = false;
	
	private GameObject curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	
	private GameObject camera_zero_Objet;
	private Camera camera_zero;
	
	private Camera camera_firstperson;
	
	private GameObject telescope_vue_objet;
	private vues_telescope_retour_1  script_vues_telescope_retour_1;
	
	private GameObject telescope_vue_astronaute_objet;
	private texture_swap script_texture_swap;
	private GameObject ecran_noir_fade_objet;
	private GameObject ecran_logo_fade_objet;
	private bool vueastro_deja_vue = false;
	private GameObject crossFade_1_objet;
	private CrossFade_1 script_CrossFade_1;
	private MouseLook_Dorberex script_FirstPerso_MouseLook;
	private MouseLook_Dorberex script_camera_frstpers_MouseLook;
	private float FirstPerso_sensitivityX, FirstPerso_sensitivityY, CamFrstperso_sensitivityX, CamFrstperso_sensitivityY;

	public void Awake(){
		// Recupere le Gestionnaire du curseur
		curseur_objet = GameObject.Find(Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		// Frst_Pers_Cam_Objet must have a Camera, or the cast result is null.
		camera_firstperson = (Camera)Frst_Pers_Cam_Objet.GetComponent(typeof(Camera));
		camera_zero_Objet = GameObject.Find(camera_zero_Objet_Nom);
		camera_zero= (Camera)camera_zero_Objet.GetComponent(typeof(Camera));
		
		telescope_vue_objet = GameObject.Find(telescope_vue_Objet_Nom);
		script_vues_telescope_retour_1  = (vues_telescope_retour_1)telescope_vue_objet.GetComponent(typeof(vues_telescope_retour_1));
		// Runs the return component's lookups now, in addition to the engine's own Awake on it.
		script_vues_telescope_retour_1.Awake();
		telescope_vue_astronaute_objet = GameObject.Find(telescope_vue_astronaute_Objet_Nom);
		script_texture_swap = (texture_swap)telescope_vue_astronaute_objet.GetComponent(typeof(texture_swap));
		
		script_FirstPerso_MouseLook = (MouseLook_Dorberex)Frst_Pers_Objet.GetComponent(typeof(MouseLook_Dorberex));
		script_camera_frstpers_MouseLook = (MouseLook_Dorberex)Frst_Pers_Cam_Objet.GetComponent(typeof(MouseLook_Dorberex));
		
		ecran_noir_fade_objet = GameObject.Find(Ecran_Noir_Fade_Objet_Nom);
		ecran_logo_fade_objet = GameObject.Find(Ecran_Logo_Fade_Objet_Nom);
		crossFade_1_objet  = GameObject.Find(CrossFade_1_Objet_Nom);
		script_CrossFade_1 = (CrossFade_1)crossFade_1_objet.GetComponent(typeof(CrossFade_1));		
		vueastro_deja_vue = false;
	}

	public void Start(){
		// These are the only copies of the original sensitivities. They must be read before any
		// click zeroes them, or a restore would put back 0.
		FirstPerso_sensitivityX = script_FirstPerso_MouseLook.sensitivityX;
		FirstPerso_sensitivityY = script_FirstPerso_MouseLook.sensitivityY;
		
		CamFrstperso_sensitivityX = script_camera_frstpers_MouseLook.sensitivityX;
		CamFrstperso_sensitivityY = script_camera_frstpers_MouseLook.sensitivityY;
	}
	
	public void OnMouseEnter () {
		script_Curseur_Gestion_1.fnc_curseur_normal();
	}
	
	public void OnMouseExit () {
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}
	
	public void OnMouseDown () {
		// Change curseur au passage		
		script_Curseur_Gestion_1.fnc_curseur_main_fermee();
		// Hides the black and logo fade screens so that they do not cover the telescope view.
		ecran_noir_fade_objet.renderer.enabled = false;
		ecran_logo_fade_objet.renderer.enabled = false;
		telescope_vue_objet.renderer.enabled = true;
		telescope_vue_astronaute_objet.renderer.enabled = true;
		
		// The camera is chosen by object name, not by reference.
		script_CrossFade_1.Camera_A_Utiliser(camera_zero_Objet_Nom);
		
		Devalide_Sensibilite_FrstPerso_FrsCam();
		
		// vueastro_deja_vue is reset only in Awake, so the flipbook starts at most once per load,
		// and only when Vue_Astronaute_OK is set.
		if(vueastro_deja_vue == false && Vue_Astronaute_OK == true){
			script_texture_swap.Depart = true;
			vueastro_deja_vue = true;
		}
		
	}
	
	
	/// <summary>
	/// Puts back the values saved in Start. Calling it before Start would write zeros.
	/// </summary>
	public void Valide_Sensibilite_FrstPerso_FrstCam(){
		script_FirstPerso_MouseLook.sensitivityX = FirstPerso_sensitivityX;
		script_FirstPerso_MouseLook.sensitivityY = FirstPerso_sensitivityY;
		script_camera_frstpers_MouseLook.sensitivityX = CamFrstperso_sensitivityX;
		script_camera_frstpers_MouseLook.sensitivityY = CamFrstperso_sensitivityY;
	}

	/// <summary>
	/// Zero sensitivity keeps the view still while the telescope image is shown.
	/// </summary>
	public void Devalide_Sensibilite_FrstPerso_FrsCam(){
		script_FirstPerso_MouseLook.sensitivityX = 0;
		script_FirstPerso_MouseLook.sensitivityY = 0;
		script_camera_frstpers_MouseLook.sensitivityX = 0;
		script_camera_frstpers_MouseLook.sensitivityY = 0;
	}
}
