/*
 * Handles one save-slot button that either loads or saves a numbered slot, depending on
 * Mode_Load_NOT_Save. In load mode a click on a slot with a nonzero stored level starts
 * Menu_Load's coroutine and then ignores clicks for Temps_Sec_DoubleClic seconds, a window that
 * Update ends. In save mode a click asks Menu_Save to save the slot and refresh its display.
 * Holding the right button over the slot zeroes its level. Hovering switches the cursor through
 * Curseur_Gestion_1.
 */
using UnityEngine;
using Boo.Lang;

	[System.Serializable]
public class Menu_Bouton_Save_1 : MonoBehaviour {
	
	
		public int Num_Bouton ;
	
		public GameObject Menu_Objet ;
	
		public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0" ;
	
		public GameObject Menu_Save_Objet ;
		public GameObject Menu_Load_Objet ;
	
		public float Temps_Sec_DoubleClic = 3f ;
					
		public bool Mode_Load_NOT_Save = true ; // si false alors en mode Save
	
		public bool Debug_On = false ;
		
		private Menu_1 script_Menu_1 ;
		private GameObject curseur_gestion_objet ;
		private Curseur_Gestion_1 script_Curseur_Gestion_1 ;
		private Menu_Save script_Menu_Save ;
		private Menu_Load script_Menu_Load ;
	
		private int niveau_bouton = 0 ;
	
		private bool charge_niveau_encours = false ;
		private float timer_doubleclic ;

virtual public void Awake (){
			
			script_Menu_1 = ((Menu_1)(Menu_Objet.GetComponent(typeof(Menu_1))));
			curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);
			script_Curseur_Gestion_1 = ((Curseur_Gestion_1)(curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1))));
			
			script_Menu_Save = ((Menu_Save)(Menu_Save_Objet.GetComponent(typeof(Menu_Save))));
			script_Menu_Load = ((Menu_Load)(Menu_Load_Objet.GetComponent(typeof(Menu_Load))));
		}

virtual public void Update (){
			
			
			if (charge_niveau_encours == true){
				// Ends the click guard once the set seconds (3 by default) have passed since the
				// load click.
				if(Time.time - timer_doubleclic >= Temps_Sec_DoubleClic) charge_niveau_encours = false ;
			}
		}

virtual public void OnMouseDown (){
			
			
			if (charge_niveau_encours == true) return ;
			
			if (Mode_Load_NOT_Save == true){
				
				// The key is built from the slot number, e.g. slot 2 reads "ZD_SAV_2_Niveau"; a
				// missing value reads as 0.
				niveau_bouton = ZDatabase.instance.ReadEncInt("ZD_SAV_" + Num_Bouton + "_Niveau" , 0) ;
				// A level of 0 means the slot holds nothing to load.
				if (niveau_bouton == 0) return ;
				
				// on met le niveau a zero celui stocker pour le DontDestroyOnLoad()
				// devient vide plus de module audio ...
				ZDatabase.instance.WriteEnc("ZD_SAV_Niveau" , 0) ;
				
				// Blocks repeat clicks so one slot cannot start several loads at once.
				charge_niveau_encours = true ;
				
				timer_doubleclic = Time.time ;
				
				StartCoroutine(script_Menu_Load.Charge_Niveau(Num_Bouton));
			}
			else {
				script_Menu_Save.Sauvegarde_Icone(Num_Bouton) ;
				script_Menu_Save.Lecture_Sauvegarde(Num_Bouton) ;
			}
		}

virtual public void OnMouseEnter (){
			script_Curseur_Gestion_1.fnc_curseur_normal() ;
		}

virtual public void OnMouseExit (){
			script_Curseur_Gestion_1.fnc_curseur_main_ouverte() ;
		}

virtual public void OnMouseOver (){
			
			// GetMouseButton stays true while the button is held, so the slot is zeroed and
			// redrawn on every frame of the hold.
			if (Input.GetMouseButton(1)){
				ZDatabase.instance.WriteEnc("ZD_SAV_" + Num_Bouton + "_Niveau" , 0) ;
				script_Menu_Save.Lecture_Sauvegarde(Num_Bouton) ;
			}
			
		}

	public void Main (){}
}
