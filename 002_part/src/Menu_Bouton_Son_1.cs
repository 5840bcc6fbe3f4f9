/*
 * Toggles the menu music on or off and shows its state on the button's texture. Awake finds the
 * named AudioSource and the first Renderer on this object or its children. A click stops music
 * that is playing and plays music that is stopped, switching between the speaker and red-bar
 * textures. Icone_Son_Play lets other code set the icon without touching playback.
 */
using UnityEngine;
using Boo.Lang;

	[System.Serializable]
public class Menu_Bouton_Son_1 : MonoBehaviour {
		
		public GameObject Menu_Objet ;
	
		public string Menu_Musique_Objet_Nom = "hauteur_0_First Person Controller" ;
	
		public Texture2D Bouton_HP_Texture ;
		public Texture2D Barre_Rouge_Texture ;
	
		public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0" ;
	
		private Menu_1 script_Menu_1 ;
		private GameObject curseur_gestion_objet ;
		private Curseur_Gestion_1 script_Curseur_Gestion_1 ;
	
		private Renderer bouton_renderer ;
		
		private AudioSource menu_musique_audiosource ;

virtual public void Awake (){
			
			script_Menu_1 = ((Menu_1)(Menu_Objet.GetComponent(typeof(Menu_1))));
			curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);
			script_Curseur_Gestion_1 = ((Curseur_Gestion_1)(curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1))));
			
			menu_musique_audiosource = (AudioSource)GameObject.Find(Menu_Musique_Objet_Nom).GetComponent(typeof(AudioSource));
			
			bouton_renderer = (Renderer)((Renderer)(transform.gameObject.GetComponentInChildren(typeof(Renderer))));
			
		}

virtual public void Start (){
			
			// Shows the speaker icon at start whether or not the music is playing.
			bouton_renderer.material.mainTexture = Bouton_HP_Texture ;
		}

virtual public void OnMouseDown (){
			
			
			// The choice follows the source's real playing state, not the icon, so a wrong icon
			// corrects itself on the next click.
			if (menu_musique_audiosource.isPlaying == true)
			{
				menu_musique_audiosource.audio.Stop() ;
				bouton_renderer.material.mainTexture = Barre_Rouge_Texture ;
			}
			else
			{
				menu_musique_audiosource.audio.Play() ;
				bouton_renderer.material.mainTexture = Bouton_HP_Texture ;
			}
		}

virtual public void OnMouseEnter (){
			script_Curseur_Gestion_1.fnc_curseur_normal() ;
		}

virtual public void OnMouseExit (){
			script_Curseur_Gestion_1.fnc_curseur_main_ouverte() ;
		}

/// <summary>
/// Only changes the texture: true shows the speaker, false shows the red bar.
/// </summary>
virtual public void Icone_Son_Play (bool On_NOT_Off){
			
			
			if (On_NOT_Off == true)
				bouton_renderer.material.mainTexture = Bouton_HP_Texture ;
			else
				bouton_renderer.material.mainTexture = Barre_Rouge_Texture ;
			
		}

	public void Main (){}
}
