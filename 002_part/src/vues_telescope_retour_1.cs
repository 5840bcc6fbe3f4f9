/*
 * Return control of the telescope view. A click asks CrossFade_1 to switch back to the
 * first-person camera and restores the mouse-look sensitivities that the telescope object zeroed.
 * Every object is looked up by name in Awake. The sensitivities are saved in Start, independently
 * of the copies vues_telescope_1 keeps. vues_telescope_1 calls this Awake directly as well, so the
 * lookups here must tolerate running twice.
 */
using UnityEngine;

public class vues_telescope_retour_1 : MonoBehaviour {

	public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";

	public string First_Pers_Objet_Nom = "First Person Controller";
	public string First_Pers_Camera_Objet_Nom = "Camera 1rstPers";
	public string Camera_Zero_Objet_Nom = "camera_zero";
	public string CrossFade_1_Objet_Nom = "_o_Fade_Manager_0";
	public bool Debug_On = false;
	
	private GameObject camera_zero_objet;
	
	private GameObject first_pers_objet, first_pers_camera_objet;
	
	private GameObject crossfade_objet;
	private GameObject curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	private CrossFade_1 script_CrossFade_1;
	
	private Camera camera_frstpers, camera_zero;
	
	private MouseLook_Dorberex script_FirstPerso_MouseLook;
	private MouseLook_Dorberex script_camera_frstpers_MouseLook;
	
	private float FirstPerso_sensitivityX, FirstPerso_sensitivityY, CamFrstperso_sensitivityX, CamFrstperso_sensitivityY;

	public void Awake()
	{
		// Recupere le Gestionnaire du curseur
		curseur_objet = GameObject.Find(Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		
		first_pers_objet = GameObject.Find(First_Pers_Objet_Nom);
		first_pers_camera_objet = GameObject.Find(First_Pers_Camera_Objet_Nom);
		camera_frstpers = (Camera)first_pers_camera_objet.GetComponent(typeof(Camera));
		
		crossfade_objet = GameObject.Find(CrossFade_1_Objet_Nom);
		script_CrossFade_1 = (CrossFade_1)crossfade_objet.GetComponent(typeof(CrossFade_1));
		
		
		// Each Find repeats the earlier lookups by the same names. Both objects must carry
		// MouseLook_Dorberex.
		script_FirstPerso_MouseLook = (MouseLook_Dorberex)GameObject.Find(First_Pers_Objet_Nom).GetComponent(typeof(MouseLook_Dorberex));
		script_camera_frstpers_MouseLook = (MouseLook_Dorberex)GameObject.Find(First_Pers_Camera_Objet_Nom).GetComponent(typeof(MouseLook_Dorberex));
		
		camera_zero_objet = GameObject.Find(Camera_Zero_Objet_Nom);
		// Kept for the camera_zero object, though the click only switches back to the first-person
		// camera.
		camera_zero= (Camera)camera_zero_objet.GetComponent(typeof(Camera));
	}

	public void Start(){
		// This saves whatever the components hold when Start runs. If they are already zero then,
		// a later restore leaves the view frozen.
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
		script_Curseur_Gestion_1.fnc_curseur_main_fermee();
		
		// Component.name is the GameObject's name, so CrossFade_1 receives "Camera 1rstPers"
		// unless that object is renamed.
		script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
		// Undoes the zeroing done by vues_telescope_1 on click, using this component's own saved
		// values.
		Valide_Sensibilite_FrstPerso_FrstCam();
	}
	
	public void Valide_Sensibilite_FrstPerso_FrstCam(){
		script_FirstPerso_MouseLook.sensitivityX = FirstPerso_sensitivityX;
		script_FirstPerso_MouseLook.sensitivityY = FirstPerso_sensitivityY;
		script_camera_frstpers_MouseLook.sensitivityX = CamFrstperso_sensitivityX;
		script_camera_frstpers_MouseLook.sensitivityY = CamFrstperso_sensitivityY;
	}
	/// <summary>
	/// Mirrors the zeroing in vues_telescope_1; the click here never calls it.
	/// </summary>
	public void Devalide_Sensibilite_FrstPerso_FrsCam(){
		script_FirstPerso_MouseLook.sensitivityX = 0;
		script_FirstPerso_MouseLook.sensitivityY = 0;
		script_camera_frstpers_MouseLook.sensitivityX = 0;
		script_camera_frstpers_MouseLook.sensitivityY = 0;
	}
}
