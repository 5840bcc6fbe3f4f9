/*
 * Handles mouse input on a clickable object: entering, leaving and pressing switch the cursor
 * shape through Curseur_Gestion_1. A press either plays the OK sound and reports Inter_Nom to
 * Inters_Gestion_1, or, when Inter_Erreur is set, plays only the error sound. Awake needs both the
 * named cursor object and Inters_Objet to carry those components.
 */
using System;


using UnityEngine;
		
[System.Serializable]
public class Inter_Action_1 : MonoBehaviour {

	// Curseurs :
	
	public	     string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	
	// Inter
	
	public 	     GameObject Inters_Objet;
	/// <summary>
	/// This object's AudioSource plays the click sound.
	/// </summary>
	public 	     GameObject Son_Objet;
	
	public	     bool Inter_Erreur = false;
	public	     string Inter_Nom = "xxx";	
	
	public	     AudioClip Son_Inter_OK;
	public	     AudioClip Son_Inter_Erreur;

	// Curseur
	
	private	     GameObject curseur_objet;
	private	   Curseur_Gestion_1 script_Curseur_Gestion_1;
	
	/// <summary>
	/// Awake checks whether each clip is null once; assigning a clip after that does not change the
	/// check.
	/// </summary>
	private	     bool son_OK_existe;
	private	     bool son_Erreur_existe;
	
	private	     Inters_Gestion_1 script_Inters_Gestion_1;
	
	
	 public virtual void Main () {}
	
	//------------------
	
	public virtual void Awake () {
	// Looks the cursor up by name, so the name must match an object in the scene when Awake runs.
	curseur_objet = GameObject.Find (Curseur_Objet_Nom);
	script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_objet.GetComponent (typeof(Curseur_Gestion_1));
	
	son_OK_existe = true;
	if  (Son_Inter_OK == null)  son_OK_existe = false;
	
	son_Erreur_existe = true;
	if  (Son_Inter_Erreur == null)  son_Erreur_existe = false;
	
	script_Inters_Gestion_1 = (Inters_Gestion_1) Inters_Objet.GetComponent (typeof(Inters_Gestion_1));
	
	}

	//------------------

	public virtual void OnMouseEnter () {
	script_Curseur_Gestion_1.fnc_curseur_normal ();
	}
	
	public virtual void OnMouseExit () {
	script_Curseur_Gestion_1.fnc_curseur_main_ouverte ();
	}	
	
	public virtual void OnMouseDown () {
	
	script_Curseur_Gestion_1.fnc_curseur_main_fermee ();

	if (Inter_Erreur == false) {
		
		if (son_OK_existe == true) {
			Son_Objet.audio.clip = Son_Inter_OK;
			Son_Objet.audio.Play();
			}

		// Stores the clicked name on the shared Inters_Gestion_1; error clicks never write it.
		script_Inters_Gestion_1.Inter_Nom_Clique = Inter_Nom; //!
	}
	
	else {
		if (son_Erreur_existe == true) {
			Son_Objet.audio.clip = Son_Inter_Erreur;
			Son_Objet.audio.Play();		
			}
		}
	}
}
