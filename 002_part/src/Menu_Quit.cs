/*
 * A menu entry that changes the cursor on hover and reports the pointer position "quit" to Menu_1;
 * it has no click handler. Awake must run first; if GameObject.Find returns null, the GetComponent
 * call after it throws.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu_Quit : MonoBehaviour
{
	public GameObject Menu_Objet;
	public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";

		private Menu_1 script_Menu_1;
		private GameObject curseur_gestion_objet;
		private Curseur_Gestion_1 script_Curseur_Gestion_1;
		public GameObject collider_quit_quit;
		public GameObject bouton_quit_quit;
	public virtual void Awake (){
		script_Menu_1 = (Menu_1) Menu_Objet.GetComponent(typeof(Menu_1));
		curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
	}
	
	public virtual void  OnMouseEnter (){
		script_Curseur_Gestion_1.fnc_curseur_normal();
		script_Menu_1.fnc_position_enter("quit");
	}
	
	public virtual void  OnMouseExit (){
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
		// Leaving clears the position reported on entry.
		script_Menu_1.fnc_position_exit();
	}
	
	public virtual void  Main (){}
}
