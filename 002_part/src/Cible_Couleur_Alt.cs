/*
 * Shows a colored GUITexture target while Altitude_Encours_Objet descends. The target appears once
 * the object's y falls to Altitude_Debut, and its color moves from Couleur_Debut to Couleur_Fin as
 * y goes down to Altitude_Fin. It is switched off for good at Altitude_Eteind.
 */
using UnityEngine;

[System.Serializable]
public class Cible_Couleur_Alt : MonoBehaviour {
public GameObject Cible_Objet;
 public Color Couleur_Debut;
 public Color Couleur_Fin;
 public GameObject Altitude_Encours_Objet;
 public float Altitude_Debut = 1.0f;
 
 public float Altitude_Fin = 1.0f;
 public float Altitude_Eteind = 1.0f;
 private GUITexture gui_texture;
 private float altitude_encours = 0.0f;
 private Color cible_objet_couleur = new Color();
 private bool fin_ok = false;
 private bool eteindre_ok = false;
public virtual void Awake () {
	cible_objet_couleur = Couleur_Debut;
	/* La cible de couleur */
	gui_texture = Cible_Objet.GetComponent<GUITexture>();
	
	/* Controle etape par etape pour réinitialiser */
	fin_ok = false;
	eteindre_ok = false;
	
	}
 
public virtual void Start () {
	
	/* Color base */
	gui_texture.color = cible_objet_couleur;
	
	/* Extinction de la cible au lancement */
	gui_texture.enabled = false;
}
 
public virtual void Update () {
        if(eteindre_ok == false) {
			/* Calculés */
			altitude_encours = Altitude_Encours_Objet.transform.position.y;
			
			/* Affichage de la cible */
			if((altitude_encours <= Altitude_Debut && gui_texture.enabled == false)) {
				gui_texture.enabled = true;
			}
		
			/* couleur de la cible */
			if((altitude_encours <= Altitude_Debut && fin_ok == false)) {
				// Example: with Debut 100, Fin 50 and y at 75, t = 0.5. Color.Lerp clamps t to
				// 0..1, so the end color holds below Altitude_Fin.
				cible_objet_couleur = Color.Lerp(Couleur_Debut, Couleur_Fin, (Altitude_Debut - altitude_encours)/(Altitude_Debut - Altitude_Fin));
				gui_texture.color = cible_objet_couleur;
				if(altitude_encours == Altitude_Fin) {
					fin_ok = true;
				}
			}
			
			/* Extinction de la cible */
			if(altitude_encours <= Altitude_Eteind) {
				gui_texture.enabled = false;
				fin_ok = true;
				eteindre_ok = true;
			}
		}
}
 
public virtual void Main () {}
}
