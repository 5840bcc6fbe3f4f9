/*
 * Quits the application from the menu in stages. A click hides the telescope views, shows a black
 * screen and a fully opaque logo, stops the menu music from looping and fades it out. It then
 * cross-fades from the menu camera to camera_zero and calls Application.Quit. Each wait polls a
 * flag on the shared CrossFade_1 component, PAS_FIN_FadeOut and then InProgress, once per frame.
 * Hovering swaps the texture between the flameless and flame versions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class Menu_Quit_Quit : MonoBehaviour
{
	public GameObject Menu_Objet;
	public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";
	public Texture LEM_ss_flamme;
	public Texture LEM_avec_flammes;

	public string Quit_Musique_Objet_Nom = "_q_hauteur_0_First Person Controller_2";	
	public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0";
	
	public string Camera_Menu_Objet_Nom = "Camera Menu";
	public string Camera_Zero_Objet_Nom = "camera_zero";
	
	public string Cam0_Ecran_Noir_Fade_Objet_Nom = "Ecran_Noir_Fade";
	public string Cam0_Ecran_Logo_Fade_Objet_Nom = "Ecran_Logo_Fade";
	public string Cam0_telescope_vue_Objet_Nom = "telescope_vue";
	public string Cam0_telescope_vue_astronaute_Objet_Nom = "telescope_vue_astronaute";
	
		private Menu_1 script_Menu_1;
		private GameObject curseur_gestion_objet;
		private Curseur_Gestion_1 script_Curseur_Gestion_1;
		
		private GameObject cam0_ecran_noir_fade_objet;
		private GameObject cam0_ecran_logo_fade_objet;
		private GameObject cam0_telescope_vue_objet;
		private GameObject cam0_telescope_vue_astronaute_objet;
	
		private GameObject fade_manager_objet;		
		private CrossFade_1 script_CrossFade_1;		
		private descent_colliders_Menus script_descent_colliders_Menus;
		private Musique_Menus script_Musique_Menus;	
		
		private GameObject camera_menu_objet;
		private Camera camera_menu;

		private GameObject camera_zero_objet;
		private Camera camera_zero;
	
		private GameObject quit_musique_objet;
		
		
 
	/// <summary>
	/// Every object is looked up by name. A missing one makes the GetComponent call after it throw,
	/// except the telescope views, which are only stored.
	/// </summary>
	public virtual void  Awake (){
		script_Menu_1 = (Menu_1) Menu_Objet.GetComponent(typeof(Menu_1));
			
		curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);			
		script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
					

		fade_manager_objet = GameObject.Find(Fade_Manager_Objet_Nom);				
		script_CrossFade_1 = (CrossFade_1) fade_manager_objet.GetComponent(typeof(CrossFade_1));
		
		quit_musique_objet = GameObject.Find(Quit_Musique_Objet_Nom);


		camera_menu_objet = GameObject.Find(Camera_Menu_Objet_Nom);
		camera_menu = (Camera) camera_menu_objet.GetComponent(typeof(Camera));
		
		camera_zero_objet = GameObject.Find(Camera_Zero_Objet_Nom);			
		camera_zero = (Camera) camera_zero_objet.GetComponent(typeof(Camera));
		
		cam0_ecran_noir_fade_objet = GameObject.Find(Cam0_Ecran_Noir_Fade_Objet_Nom);
		cam0_ecran_logo_fade_objet = GameObject.Find(Cam0_Ecran_Logo_Fade_Objet_Nom);		
		Fondu_Alpha_4 script_logo_Fondu_Alpha_4 = (Fondu_Alpha_4)cam0_ecran_logo_fade_objet.GetComponent(typeof(Fondu_Alpha_4));
		cam0_telescope_vue_objet = GameObject.Find(Cam0_telescope_vue_Objet_Nom);
		cam0_telescope_vue_astronaute_objet = GameObject.Find(Cam0_telescope_vue_astronaute_Objet_Nom);
		
		quit_musique_objet = GameObject.Find(Quit_Musique_Objet_Nom);
		// The music object carries either Musique_Menus or descent_colliders_Menus. The second is
		// looked up only when the first is absent, and OnMouseDown uses whichever one is set.
		script_Musique_Menus = (Musique_Menus) quit_musique_objet.GetComponent(typeof(Musique_Menus));
		
		// on prend en compte l'existence du script descent_colliders_Menus ou Musique_Menus 
		if (script_Musique_Menus == null)
			script_descent_colliders_Menus = (descent_colliders_Menus) quit_musique_objet.GetComponent(typeof(descent_colliders_Menus));
		


	}
	
	/// <summary>
	/// Starts in the same flameless state that OnMouseExit restores.
	/// </summary>
	public virtual void  Start (){
	
		(GetComponentInChildren(typeof(Renderer)) as Renderer).material.mainTexture = LEM_ss_flamme;


	}
	
	// verrou n'est pas utilisé pour le module quit !
 	public virtual  IEnumerator OnMouseDown (){
 		// cacher les vues des caméras normales du Mars Base
		if (cam0_telescope_vue_objet != null)
			cam0_telescope_vue_objet.renderer.enabled = false;
		// Either telescope view may be missing, so each one is hidden only if Find returned it.
		if (cam0_telescope_vue_astronaute_objet != null)
			cam0_telescope_vue_astronaute_objet.renderer.enabled = false;
			
		cam0_ecran_noir_fade_objet.renderer.enabled = true;

		// Color is a struct, so the material colour is copied, its alpha is set to 1 for an opaque
		// logo, and the copy is written back.
		Color Ma_Couleur = cam0_ecran_logo_fade_objet.renderer.material.color;
		Ma_Couleur.a = 1.0f;
		cam0_ecran_logo_fade_objet.renderer.material.color= Ma_Couleur;    	
		cam0_ecran_logo_fade_objet.renderer.enabled = true;
 		
		// The Pas_Musique_Fond_Boucle flag is raised on whichever music script Awake resolved.
		if (script_Musique_Menus == null)
			script_descent_colliders_Menus.Pas_Musique_Fond_Boucle = true;
		else
		script_Musique_Menus.Pas_Musique_Fond_Boucle = true;
		
		// The flag is raised before FadeOutSound1 starts on the music AudioSource. The loop below
		// then yields one frame at a time until the flag turns false.
		script_CrossFade_1.PAS_FIN_FadeOut = true;	
		StartCoroutine(script_CrossFade_1.FadeOutSound1(1,(AudioSource) quit_musique_objet.GetComponent(typeof(AudioSource))));
		
		while (script_CrossFade_1.PAS_FIN_FadeOut == true)
				yield return null;
		
		// Setting InProgress here keeps the next loop from passing at once. The cameras are
		// assigned while LancerFade is false, and it is raised only after both are set.
		script_CrossFade_1.InProgress = true;
		script_CrossFade_1.LancerFade = false;
		script_CrossFade_1.camera1 = camera_menu;
		script_CrossFade_1.camera2 = camera_zero;
		script_CrossFade_1.LancerFade = true;
		
		while (script_CrossFade_1.InProgress == true)
				yield return null;
				// Runs only after InProgress turns false.
				Application.Quit();
	}
	
	
	/// <summary>
	/// Hovering shows the normal cursor and the flame texture on the first child renderer, and
	/// leaving restores both.
	/// </summary>
	public virtual void  OnMouseEnter (){
		script_Curseur_Gestion_1.fnc_curseur_normal();
		(GetComponentInChildren(typeof(Renderer)) as Renderer).material.mainTexture = LEM_avec_flammes;
	}
	
	public virtual void  OnMouseExit (){
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
		(GetComponentInChildren(typeof(Renderer)) as Renderer).material.mainTexture = LEM_ss_flamme;
	}
	
	public virtual void  Main (){}
}
