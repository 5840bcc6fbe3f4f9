/*
 * Previous-page button mirroring pge_droite_1. Each click on a visible screen lowers
 * Num_Page_Encours, never below 0, and shows that page of the handbook named by HandBook from the
 * matching bout_GNX_1. It then plays son_ON and writes the page and handbook back into
 * pge_droite_1, so both buttons share one position.
 */
using UnityEngine;

[System.Serializable]
public class pge_gauche_1 : MonoBehaviour
{
	public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	public GameObject Bouton_GND_Objet;
	public GameObject Bouton_GNXC_Objet;
	public GameObject Bouton_GNE_Objet;
	public GameObject Bouton_HISTORY_Objet;
	public GameObject Objet_Pge_Droite_1;
	public GameObject Audio_Source_Objet;
	public AudioClip son_ON;
	public GameObject Ecran_Objet;
	public string HandBook = "GND";
	public int NumMax_pge = 1;
	public int Num_Page_Encours;
	private GameObject curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	private bool son_ON_existe = true;
	private string nom_texture_ecran;
	private pge_droite_1 script_pge_droite_1;
	private GameObject bouton_objet;
	private bout_GNX_1 script_GND;
	private bout_GNX_1 script_GNXC;
	private bout_GNX_1 script_GNE;
	private bout_GNX_1 script_HISTORY;
	
		
	public virtual void Awake()
	{
		curseur_objet = GameObject.Find(Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		script_pge_droite_1 = (pge_droite_1)Objet_Pge_Droite_1.GetComponent("pge_droite_1"); //Droite pour Gauche

		script_GNXC = (bout_GNX_1)Bouton_GNXC_Objet.GetComponent(typeof(bout_GNX_1));
		script_GND = (bout_GNX_1)Bouton_GND_Objet.GetComponent(typeof(bout_GNX_1)); 
		script_GNE = (bout_GNX_1)Bouton_GNE_Objet.GetComponent(typeof(bout_GNX_1)); 
		script_HISTORY = (bout_GNX_1)Bouton_HISTORY_Objet.GetComponent(typeof(bout_GNX_1));
		
		son_ON_existe = true;
		// son_ON is tested only here, so assigning a clip later has no effect.
		if (son_ON == null){son_ON_existe = false;}
	}
	
	public virtual void OnMouseEnter()
	{
		script_Curseur_Gestion_1.fnc_curseur_normal(); //Pas de bouton il faut le main ouverte
	}	
	
	public virtual void OnMouseExit()
	{
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}
	
	public virtual void OnMouseDown()
	{	
		script_Curseur_Gestion_1.fnc_curseur_main_fermee();
		// A hidden screen renderer makes the click do nothing at all.
		if (Ecran_Objet.renderer.enabled == true)
		{
			Num_Page_Encours--;
			// From page 0 a click gives -1, which is clamped back to 0 and shows page 0 again.
			if (Num_Page_Encours < 0 ){Num_Page_Encours = 0;}
			 // GNRC and GNLC both read script_GNXC. An unknown HandBook skips the display but
			 // still plays the sound and syncs.
			 switch(HandBook)
					{
			case "GND":
			Affiche_Page_Manuel(Num_Page_Encours, script_GND);
			break;
						
			case "GNRC":
			Affiche_Page_Manuel(Num_Page_Encours, script_GNXC);
			break;
			
			case "GNLC":
			Affiche_Page_Manuel(Num_Page_Encours, script_GNXC);
			break;
			
			case "GNE":
			Affiche_Page_Manuel(Num_Page_Encours, script_GNE);
			break;
						
			case "HISTORY":
			Affiche_Page_Manuel(Num_Page_Encours, script_HISTORY);
			break;
					}

			
			if (son_ON_existe == true)
			{
				Audio_Source_Objet.audio.clip = son_ON;
				Audio_Source_Objet.audio.Play();
			}
			
			// Pushing the page to pge_droite_1 lets its next click go forward from here, so going
			// back from 3 to 2 and then forward returns to 3.
			script_pge_droite_1.Num_Page_Encours = Num_Page_Encours;
			script_pge_droite_1.HandBook = HandBook;
		}
	}


	
	/// <summary>
	/// Picks one of the fields Ecran_Text_GNX0 to Ecran_Text_GNX9 by index, with out-of-range
	/// indices falling back to Ecran_Text_GNX0. It replaces the screen's main texture only when the
	/// chosen texture is not null.
	/// </summary>
	public virtual void Affiche_Page_Manuel(int indice, bout_GNX_1 script_trouve) 
	{
		Texture text_trouve = null;
		switch(indice)
		{
			case 0:
				text_trouve = script_trouve.Ecran_Text_GNX0; 
				break;
			case 1:
				text_trouve = script_trouve.Ecran_Text_GNX1; 
				break;
			case 2:
				text_trouve = script_trouve.Ecran_Text_GNX2; 
				break;
			case 3:
				text_trouve = script_trouve.Ecran_Text_GNX3; 
				break;
			case 4:
				text_trouve = script_trouve.Ecran_Text_GNX4; 
				break;
			case 5:
				text_trouve = script_trouve.Ecran_Text_GNX5; 
				break;
			case 6:
				text_trouve = script_trouve.Ecran_Text_GNX6; 
				break;
			case 7:
				text_trouve = script_trouve.Ecran_Text_GNX7; 
				break;
			case 8:
				text_trouve = script_trouve.Ecran_Text_GNX8; 
				break;
			case 9:
				text_trouve = script_trouve.Ecran_Text_GNX9; 
				break;
			default:
				text_trouve = script_trouve.Ecran_Text_GNX0; 
				break;
		}
		if (text_trouve != null){Ecran_Objet.renderer.material.mainTexture = text_trouve;}
	}
	
}
