/*
 * Next-page button of the on-screen handbook. Each click on a visible screen advances
 * Num_Page_Encours up to NumMax_pge, picks the bout_GNX_1 holding the textures of the handbook
 * named by HandBook, and shows that page on Ecran_Objet. It then plays son_ON and copies the page
 * number and handbook name into pge_gauche_1, so both buttons step from the same page.
 */
using UnityEngine;

[System.Serializable]
public class pge_droite_1 : MonoBehaviour
{

	public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	public GameObject Bouton_GND_Objet;
	public GameObject Bouton_GNXC_Objet;
	public GameObject Bouton_GNE_Objet;
	public GameObject Bouton_HISTORY_Objet;
	
	public GameObject Objet_Pge_Gauche_1;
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
	private pge_gauche_1 script_pge_gauche_1;
	
	private GameObject bouton_objet;
	private bout_GNX_1 script_GND;
	private bout_GNX_1 script_GNXC;
	private bout_GNX_1 script_GNE;
	private bout_GNX_1 script_HISTORY;
	
	
		
	public virtual void Awake()
	{
		curseur_objet = GameObject.Find(Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		script_pge_gauche_1 = (pge_gauche_1)Objet_Pge_Gauche_1.GetComponent("pge_gauche_1"); //Droite pour Gauche

		script_GNXC = (bout_GNX_1)Bouton_GNXC_Objet.GetComponent(typeof(bout_GNX_1));
		script_GND = (bout_GNX_1)Bouton_GND_Objet.GetComponent(typeof(bout_GNX_1)); 
		script_GNE = (bout_GNX_1)Bouton_GNE_Objet.GetComponent(typeof(bout_GNX_1)); 
		script_HISTORY = (bout_GNX_1)Bouton_HISTORY_Objet.GetComponent(typeof(bout_GNX_1));
		
		son_ON_existe = true;
		// The clip is checked only here, so a clip assigned after Awake is never played.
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
	
	public virtual void OnMouseDown() //A l'appui + 1
	{
		script_Curseur_Gestion_1.fnc_curseur_main_fermee();
		// Clicks while the screen renderer is hidden do nothing, not even the sound.
		if (Ecran_Objet.renderer.enabled == true)
		{
			Num_Page_Encours++;
			// With the default NumMax_pge of 1, a click on page 1 gives 2, which is pulled back to
			// 1 and redisplayed.
			if (Num_Page_Encours > NumMax_pge) {Num_Page_Encours = NumMax_pge;}

			 // GNRC and GNLC share the GNXC texture set. Any other name shows nothing, yet the
			 // page number, sound and sync still happen.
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
			// The left button takes over this page, so its next click steps back from here.
			script_pge_gauche_1.Num_Page_Encours = Num_Page_Encours;
			script_pge_gauche_1.HandBook = HandBook;
			
		}
	}


	
	/// <summary>
	/// Maps indices 0 to 9 onto the ten texture fields of script_trouve and sends anything else to
	/// page 0. A null texture leaves the screen's current texture in place.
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
