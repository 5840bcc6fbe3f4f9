/*
 * Performs the same close-up and first-person camera toggle as selecteur_1, but enables and
 * disables the MouseLook components instead of changing sensitivity, and looks up the camera and
 * components again on each click. The cursor manager is found on the object named "_Djemter_0".
 */
using UnityEngine;

[System.Serializable]
public class selecteur_2 : MonoBehaviour
{
	public GameObject rst_Pers_Objet;
	public GameObject rst_Pers_Cam_Objet;
	
	public Camera Camera_GrosPlan;
	
	GameObject script_curseur_objet;
	Curseur_Gestion_1 script_Curseur_Gestion_1;
	
	bool Alarmes_visibles = false;

	public virtual void Awake() 
	{
		script_curseur_objet = GameObject.Find("_Djemter_0");
		
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)script_curseur_objet.GetComponent("Curseur_Gestion_1");
	}
	
	public virtual void OnMouseEnter()
	{
		script_Curseur_Gestion_1.fnc_curseur_normal();
	}


	public virtual void OnMouseExit()
	{
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}

	public virtual void OnMouseDown()
	{
	script_Curseur_Gestion_1.fnc_curseur_main_fermee();
	
		// Depth 100 on the close-up camera marks close-up as active; the click then returns to the
		// first-person camera and re-enables mouse look, otherwise it does the reverse.
		if(Camera_GrosPlan.depth == 100)
		{
			Camera_GrosPlan.depth = 0;
			((Camera)rst_Pers_Cam_Objet.GetComponent(typeof(Camera))).depth = 100;
			((MouseLook)rst_Pers_Objet.GetComponent(typeof(MouseLook))).enabled = true;
			((MouseLook)rst_Pers_Cam_Objet.GetComponent(typeof(MouseLook))).enabled = true;
		}
		else
		{
			Camera_GrosPlan.depth = 100;
			((Camera)rst_Pers_Cam_Objet.GetComponent(typeof(Camera))).depth = 0;
			((MouseLook)rst_Pers_Objet.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)rst_Pers_Cam_Objet.GetComponent(typeof(MouseLook))).enabled = false;
		}
	}
}
