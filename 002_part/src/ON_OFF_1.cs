/*
 * Makes a clickable power button for a manual panel. Each click flips bouton_ON and sets the
 * panel's main texture to the lit or unlit picture chosen by HandBook. It also changes the _Illum
 * texture, shows or hides Ecran_Objet and plays the matching sound if one is assigned. Hovering
 * changes the shared cursor, as in the menu scripts.
 */
using UnityEngine;

[System.Serializable]
public class ON_OFF_1 : MonoBehaviour {




public string Curseur_Objet_Nom;
public GameObject Tableau_Manuel_Objet;
public Texture TabText_GND_eteind;
public Texture TabText_GND_allume;
public Texture TabText_GNRC_eteind;
public Texture TabText_GNRC_allume;
public Texture TabText_GNE_eteind;
public Texture TabText_GNE_allume;
public Texture TabText_HISTORY_eteind;
public Texture TabText_HISTORY_allume;
public Texture TabText_sur_eteind;
public Texture TabText_sur_allume;
public GameObject Audio_Source_Objet;
public AudioClip son_ON;
public AudioClip son_OFF;
public GameObject Ecran_Objet;
public string HandBook;
private GameObject curseur_objet;
private Curseur_Gestion_1 script_Curseur_Gestion_1;
/// <summary>
/// Starts false, and Start hides the screen to match, so the first click turns the panel on.
/// </summary>
private bool bouton_ON;
/// <summary>
/// Set in Awake from whether the clip is assigned, so a missing sound is skipped rather than
/// played.
/// </summary>
private bool son_ON_existe;
private bool son_OFF_existe;
public ON_OFF_1()
{
Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
HandBook = "GND";
son_ON_existe = true;
son_OFF_existe = true;
}

public virtual void Awake(){
	curseur_objet  = GameObject.Find(Curseur_Objet_Nom);
	script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
	bouton_ON = false;
	son_ON_existe = true;
	if (son_ON == null) son_ON_existe = false;
	son_OFF_existe = true;
	if (son_OFF == null) son_OFF_existe = false;
}

public virtual void Start(){
	Ecran_Objet.renderer.enabled = false;
}

public virtual void OnMouseEnter(){
		script_Curseur_Gestion_1.fnc_curseur_normal();
}

public virtual void OnMouseExit(){
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
}

/// <summary>
/// Shows the closed-hand cursor for the click before toggling.
/// </summary>
public virtual void OnMouseDown(){
 			script_Curseur_Gestion_1.fnc_curseur_main_fermee();
 			if (bouton_ON == true) 			{
 			bouton_ON = false;
 		// HandBook selects the texture pair: a value not listed here falls back to the GND
 		// pictures, and GNLC uses the GNRC pictures.
 		switch(HandBook)
 		{
 			case "GND": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GND_eteind; break; 
 			case "GNLC": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GNRC_eteind; break; 
 			case "GNRC": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GNRC_eteind; break; 
 			case "GNE": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GNE_eteind; break; 
 			case "HISTORY": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_HISTORY_eteind; break; 
 			default: Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GND_eteind; break; 
 		}
				// This change shows only on materials whose shader has an _Illum texture property.
				Tableau_Manuel_Objet.renderer.material.SetTexture("_Illum",TabText_sur_eteind);
 				Ecran_Objet.renderer.enabled = false;
	  			if (son_OFF_existe == true) 					{
 					Audio_Source_Objet.audio.clip = son_OFF;
 					Audio_Source_Objet.audio.Play();
					}
 		}
			else{
 			// Turning on mirrors the off branch: it uses the lit textures, shows the screen and
 			// plays son_ON.
 			bouton_ON = true;
 		switch(HandBook)
 		{
 			case "GND": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GND_allume; break; 
 			case "GNLC": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GNRC_allume; break; 
 			case "GNRC": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GNRC_allume; break; 
 			case "GNE": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GNE_allume; break; 
 			case "HISTORY": Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_HISTORY_allume; break; 
 			default: Tableau_Manuel_Objet.renderer.material.mainTexture = TabText_GND_allume; break; 
 		}
				Tableau_Manuel_Objet.renderer.material.SetTexture("_Illum",TabText_sur_allume);
 				Ecran_Objet.renderer.enabled = true;
	  			if (son_ON_existe == true) 					{
 					Audio_Source_Objet.audio.clip = son_ON;
 					Audio_Source_Objet.audio.Play();
 					}
 		}
}

public virtual void Main(){

}
}
