/*
 * Toggles a close-up camera over the first-person view by swapping camera depths between 0 and
 * 100; the camera with the higher depth draws on top. While the close-up shows, the
 * MouseLook_Dorberex sensitivities on both the player and its camera are set to zero. Switching
 * back restores the values captured in Start.
 */
using UnityEngine;

[System.Serializable]
public class PSW_gros_plan : MonoBehaviour {




public string Curseur_Objet_Nom;
public GameObject rst_Pers_Objet;
public GameObject rst_Pers_Cam_Objet;
public Camera Camera_GrosPlan;
private GameObject curseur_objet;
private Curseur_Gestion_1 script_Curseur_Gestion_1;
private Camera Camera_FirstPerson;
private MouseLook_Dorberex script_FirstPerso_MouseLook;
private MouseLook_Dorberex script_camera_frstpers_MouseLook;
private float FirstPerso_sensitivityX;
private float FirstPerso_sensitivityY;
private float CamFrstperso_sensitivityX;
private float CamFrstperso_sensitivityY;
public PSW_gros_plan()
{
Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
}

public virtual void Awake(){
	curseur_objet  = GameObject.Find(Curseur_Objet_Nom);
	script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
	script_FirstPerso_MouseLook = (MouseLook_Dorberex) rst_Pers_Objet.GetComponent(typeof(MouseLook_Dorberex));
	script_camera_frstpers_MouseLook = (MouseLook_Dorberex) rst_Pers_Cam_Objet.GetComponent(typeof(MouseLook_Dorberex));
	Camera_FirstPerson = (Camera) rst_Pers_Cam_Objet.GetComponent(typeof(Camera));
}

public virtual void Start(){
		// Captured in Start, after every Awake and before any click can zero them; any sensitivity
		// set elsewhere later is overwritten by the next restore.
		FirstPerso_sensitivityX = script_FirstPerso_MouseLook.sensitivityX;
		FirstPerso_sensitivityY = script_FirstPerso_MouseLook.sensitivityY;
		CamFrstperso_sensitivityX = script_camera_frstpers_MouseLook.sensitivityX;
		CamFrstperso_sensitivityY = script_camera_frstpers_MouseLook.sensitivityY;
}

public virtual void OnMouseEnter(){
		script_Curseur_Gestion_1.fnc_curseur_normal();
}

public virtual void OnMouseExit(){
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
}

public virtual void OnMouseDown(){
			script_Curseur_Gestion_1.fnc_curseur_main_fermee();
 		// Only a depth of exactly 100 counts as close-up, so with any other starting depth, such
 		// as 0, the first click switches to the close-up.
 		if (Camera_GrosPlan.depth == 100){
 			Camera_GrosPlan.depth = 0;
 			// The first-person camera takes depth 100 so it draws over the close-up again.
 			Camera_FirstPerson.depth = 100;
 			Valide_Sensibilite_FrstPerso_FrstCam();
    			}
    			else{
			Camera_GrosPlan.depth = 100;
			Camera_FirstPerson.depth = 0;
			Devalide_Sensibilite_FrstPerso_FrsCam();
		}
}

public virtual void Valide_Sensibilite_FrstPerso_FrstCam(){
			script_FirstPerso_MouseLook.sensitivityX = FirstPerso_sensitivityX;
 			script_FirstPerso_MouseLook.sensitivityY = FirstPerso_sensitivityY;
 			script_camera_frstpers_MouseLook.sensitivityX = CamFrstperso_sensitivityX;
 			script_camera_frstpers_MouseLook.sensitivityY = CamFrstperso_sensitivityY;
}

public virtual void Devalide_Sensibilite_FrstPerso_FrsCam(){
			script_FirstPerso_MouseLook.sensitivityX = 0;
 			script_FirstPerso_MouseLook.sensitivityY = 0;
 			script_camera_frstpers_MouseLook.sensitivityX = 0;
 			script_camera_frstpers_MouseLook.sensitivityY = 0;
}

public virtual void Main(){

}
}
