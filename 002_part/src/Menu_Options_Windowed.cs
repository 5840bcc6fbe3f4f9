/*
 * Clicking this object flips the windowed flag on the Menu_Options component of
 * Menu_Options_Objet, and hovering switches the cursor through the object named by
 * Curseur_Gestion_Objet_Nom. Awake must find both before any mouse event, because the handlers use
 * them without checks.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu_Options_Windowed : MonoBehaviour
{
	public GameObject Menu_Options_Objet;
	public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";
	
		private GameObject curseur_gestion_objet;
		private Menu_Options script_Menu_Options;
		private Curseur_Gestion_1 script_Curseur_Gestion_1;

	public virtual void  Awake (){
		script_Menu_Options = (Menu_Options) Menu_Options_Objet.GetComponent(typeof(Menu_Options));
			
		curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);			
		script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
	}
	
	// verrou n'est pas utilisé pour le module options !
	public virtual void  OnMouseDown (){
		// After the flag flips, Lecture_Valeur is called with "resolution" and "Settings", so
		// Menu_Options reads that value again with the new flag already in place.
		if (script_Menu_Options.Windowed == true)
			script_Menu_Options.Windowed = false;
		else
			script_Menu_Options.Windowed = true;
		script_Menu_Options.Lecture_Valeur("resolution", "Settings");
	}
	
	public virtual void  OnMouseEnter (){
		script_Curseur_Gestion_1.fnc_curseur_normal();	
	}
	
	public virtual void  OnMouseExit (){
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}
	
	public virtual void  Main (){}
}
