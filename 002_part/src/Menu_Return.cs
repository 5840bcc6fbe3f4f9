using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Menu_Return : MonoBehaviour
{
	public GameObject Menu_Objet;
	public string Curseur_Gestion_Objet_Nom="_o_Curseur_Gestion_0";	
	public string Camera_Menu_Objet_Nom = "Camera Menu";
	public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0";
	public string Musique_Menus_Objet_Nom = "_q_hauteur_0_First Person Controller_2";
	public string Dust_Storm_Sound_Nom = "Dust Storm Sound";
	
	
		public bool Retour_Menu;
		private Menu_1 script_Menu_1;
		private GameObject curseur_gestion_objet;
		private Curseur_Gestion_1 script_Curseur_Gestion_1;
		
		
		
		private GameObject fade_manager_objet;				
		private CrossFade_1 script_CrossFade_1;
		private bool fade_inprogress = false;
		
		private Camera camera_menu;		
		private Camera camera_retour;
		private string camera_retour_nom="xxx";
		private GameObject musique_menus_objet;		
		private Musique_Menus script_Musique_Menus;
		private descent_colliders_Menus script_descent_colliders_Menus;
		
		
		private AudioSource audiosource_Dust_Storm_Sound;
	
		public bool Debug_On;
 		
	public virtual void  Awake (){
	
	
		script_Menu_1 = (Menu_1) Menu_Objet.GetComponent(typeof(Menu_1));
		
		curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);			

		script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));

		script_Menu_1.fnc_position_exit();
		
		GameObject camera_menu_objet = GameObject.Find(Camera_Menu_Objet_Nom);
		camera_menu = (Camera) camera_menu_objet.GetComponent(typeof(Camera));
		
		fade_manager_objet = GameObject.Find(Fade_Manager_Objet_Nom);				
		script_CrossFade_1 = (CrossFade_1) fade_manager_objet.GetComponent(typeof(CrossFade_1));
		
		audiosource_Dust_Storm_Sound = (AudioSource) GameObject.Find(Dust_Storm_Sound_Nom).GetComponent(typeof(AudioSource)); 
		
		musique_menus_objet = GameObject.Find(Musique_Menus_Objet_Nom);
		script_Musique_Menus = (Musique_Menus) musique_menus_objet.GetComponent(typeof(Musique_Menus));
		
		// on prend en compte l'existence du script descent_colliders_Menus ou Musique_Menus 
		if (script_Musique_Menus == null)
			script_descent_colliders_Menus = (descent_colliders_Menus) musique_menus_objet.GetComponent(typeof(descent_colliders_Menus));

	}
	
	public virtual void  Start (){
			// remise à zero pour éviter toute action intempestive
			ZDatabase.instance.WriteEnc("ZD_SAV_Niveau", 0);

	}
	
 	public virtual  IEnumerator OnMouseDown (){
 	
		int ZD_SAV_Niveau = ZDatabase.instance.ReadEncInt("ZD_SAV_Niveau", 0);
 
		// on vérifie que la caméra principale du Mars Base a bien été activée par le Menu_1 avant de pouvoir revenir au Mars Base avec ce module
		if (ZD_SAV_Niveau == 0) yield break;
		
		// arrêt musique de fond du Menu_Menus
		if (script_Musique_Menus == null)
			script_descent_colliders_Menus.Pas_Musique_Fond_Boucle = true;
		else
			script_Musique_Menus.Pas_Musique_Fond_Boucle = true;
		
		script_CrossFade_1.PAS_FIN_FadeOut = true;	
		StartCoroutine(script_CrossFade_1.FadeOutSound1(1,(AudioSource) musique_menus_objet.GetComponent(typeof(AudioSource))));

		while (script_CrossFade_1.PAS_FIN_FadeOut == true)
			yield return null;
		
		camera_retour_nom = ZDatabase.instance.ReadEncString("ZD_SAV_Camera_Retour_Nom");
		camera_retour = (Camera) GameObject.Find(camera_retour_nom).GetComponent(typeof(Camera));
		
		// Fade Out de la caméra menu _o_Menu_Menus_Objet	
		// Fade In de la caméra0 du dôme	
		fade_inprogress = true;
		script_CrossFade_1.LancerFade = false;			
		script_CrossFade_1.camera1 = camera_menu;
		script_CrossFade_1.camera2 = camera_retour;		
		script_CrossFade_1.LancerFade = true;
		
		while (fade_inprogress == true)
		{
			yield return null;
			fade_inprogress = script_CrossFade_1.InProgress;
		}
				
		// on réactive la caméra0 du dôme
			script_CrossFade_1.Ecouteur_Actif(camera_retour.name);
		
		// on réactive le volume sonore de la tempête d'ambiance du dôme
		audiosource_Dust_Storm_Sound.audio.volume = script_Menu_1.Volume_Dust_Storm_Avant_Menu;
		
		// on remet à 0 la variable de contrôle "niveau" pour éviter toute action intempestive dans le Mars Base 
		ZDatabase.instance.WriteEnc("ZD_SAV_Niveau", 0);

		// on récupère là où l'on en était avant l'affichage du menu de base
        script_Menu_1.MenuCache();		
		
		// true indique que ce module Menu_Return a été atteind et donc que l'on peut évantuellement accéder au Mars Base maintenant
 		Retour_Menu = true;

	}
	
	
	public virtual void  OnMouseEnter (){
		script_Curseur_Gestion_1.fnc_curseur_normal();
		script_Menu_1.fnc_position_enter("return");
	}
	
	public virtual void  OnMouseExit (){
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
		script_Menu_1.fnc_position_exit();
	}
	
	public virtual void  Main (){}
}
