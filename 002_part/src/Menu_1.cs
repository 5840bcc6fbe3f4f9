/*
 * Drives a six-label 3D menu that swings into view and dims or highlights its labels. Awake
 * records the menu's start and target rotations, its local position and each label's colour, and
 * dims every label. Start hides everything. Affichage_Menu mutes the dust-storm sound after
 * storing its volume, shows the menu at its start rotation and sets the flag that makes Update
 * turn it toward the target. When it arrives, Update can open the options menu once. The
 * selection_efface_autre lock, set by fnc_selection_efface_autre and cleared by fnc_PAS_selection,
 * stops the hover alpha calls from changing any label until it is cleared.
 */
using UnityEngine;
using Boo.Lang;

	[System.Serializable]
public class Menu_1 : MonoBehaviour {
	
		/// <summary>
		/// Speed factor for the slerp in Update; it is multiplied by the frame time.
		/// </summary>
		public float Menu_Vitesse = 5f ;
		/// <summary>
		/// Degrees the menu is turned away from its target before each swing-in.
		/// </summary>
		public float Menu_Angle = 90f ;	
	
		public GameObject Plane_Objet ;
	
		public GameObject Load_Enter;
		public GameObject Save_Enter ;
		public GameObject Options_Enter ;
		public GameObject Credits_Enter ;
		public GameObject Return_Enter ;
		public GameObject Quit_Enter ;
		
		/// <summary>
		/// Alpha for a highlighted label; only the alpha channel of each label colour is ever
		/// changed.
		/// </summary>
		public float Apha_Enter = 1f ;
		public float Apha_Exit = 0.3f ;
	
		public string Dust_Storm_Sound_Nom = "Dust Storm Sound" ;
		public float Volume_Dust_Storm_Avant_Menu ;
		
		public bool Debug_On = false ;
		
		/// <summary>
		/// True while Update is still turning the menu toward menu_rotation_arrivee.
		/// </summary>
		private bool menu_a_afficher ;
		/// <summary>
		/// When true, fnc_position_enter and fnc_position_exit do nothing, so the chosen label
		/// keeps its look.
		/// </summary>
		private bool selection_efface_autre ;
		private Color load_enter_color ;
		private Color save_enter_color ;
		private Color options_enter_color ;
		private Color credits_enter_color ;
		private Color return_enter_color ;
		private Color quit_enter_color ;
		private Color load_exit_color ;
		private Color save_exit_color ;
		private Color options_exit_color ;
		private Color credits_exit_color ;
		private Color return_exit_color ;
		private Color quit_exit_color ;
	
		private Renderer objet_renderer ;
		
		private float tiltAroundY ;
		private float tiltAroundZ ;
		
		private Vector3 menu_position_normale ;
		private Quaternion menu_rotation_depart ;
		private Quaternion menu_rotation_arrivee ;
	
		/// <summary>
		/// Set in Start from the stored setting and consumed once in Update to open the options
		/// menu.
		/// </summary>
		private bool lancer_Menu_Options ;
		private Menu_Options script_Menu_Options ;
		
		private string ZD_SET_NomSetting = "xxx";
	private AudioSource audiosource_Dust_Storm_Sound ;
	private bool volume_Dust_Storm_Sound_NOT_enr;
virtual public void Awake (){
			tiltAroundZ = Input.GetAxis("Horizontal") * Menu_Angle ;
			// tiltAroundY is only declared and read, never assigned, so it is still zero and the
			// target is the identity rotation.
			menu_rotation_arrivee = Quaternion.Euler(0f, tiltAroundY, 0f);
			
			// Turns the menu Menu_Angle degrees about the down axis (90 by default) and keeps that
			// as the start pose used by Affichage_Menu and MenuCache.
			GetComponent < Transform > ().Rotate((Vector3.down) * Menu_Angle);
			menu_rotation_depart = GetComponent < Transform > ().rotation;
		
			// Saved here in Awake, before Start moves y to 0, so Affichage_Menu can restore the
			// height set in the scene.
			menu_position_normale = GetComponent < Transform > ().localPosition;
		
			load_enter_color = Load_Enter.renderer.material.color ;
			save_enter_color = Save_Enter.renderer.material.color ;
			options_enter_color = Options_Enter.renderer.material.color ;
			credits_enter_color = Credits_Enter.renderer.material.color ;
			return_enter_color = Return_Enter.renderer.material.color ;
			quit_enter_color = Quit_Enter.renderer.material.color ;
		
			// The exit colours begin as copies of each label's own colour so that only alpha
			// differs.
			load_exit_color = load_enter_color ;
			save_exit_color = save_enter_color ;
			options_exit_color = options_enter_color ;
			credits_exit_color = credits_enter_color ;
			return_exit_color = return_enter_color ;
			quit_exit_color = quit_enter_color ;
		
			load_exit_color.a = Apha_Enter ;
			save_exit_color.a = Apha_Enter ;
			options_exit_color.a = Apha_Enter ;
			credits_exit_color.a = Apha_Enter ;
			return_exit_color.a = Apha_Enter ;
			quit_exit_color.a = Apha_Enter ;
		
			// These alpha values are the ones kept; with the default 0.3 every label starts
			// dimmed.
			load_exit_color.a = Apha_Exit ;
			save_exit_color.a = Apha_Exit ;
			options_exit_color.a = Apha_Exit ;
			credits_exit_color.a = Apha_Exit ;
			return_exit_color.a = Apha_Exit ;
			quit_exit_color.a = Apha_Exit ;
		
			Load_Enter.renderer.material.color = load_exit_color ;
			Save_Enter.renderer.material.color = save_exit_color ;
			Options_Enter.renderer.material.color = options_exit_color ;
			Credits_Enter.renderer.material.color = credits_exit_color ;
			Return_Enter.renderer.material.color = return_exit_color ;
			Quit_Enter.renderer.material.color = quit_exit_color ;
		

			// GameObject.Find returns null when no object has this name, and the GetComponent call
			// then throws.
			audiosource_Dust_Storm_Sound = (AudioSource)GameObject.Find(Dust_Storm_Sound_Nom).GetComponent(typeof(AudioSource));
		
			selection_efface_autre = false ;
			menu_a_afficher = false ;
			// The options script sits on the parent of the options label, which is also the object
			// whose collider fnc_selection_efface_autre switches.
			script_Menu_Options = ((Menu_Options)(Options_Enter.transform.parent.GetComponent(typeof(Menu_Options))));
		}

virtual public void Start (){
			
			// Hides the menu at scene start; nothing shows until Affichage_Menu runs.
			Plane_Objet.renderer.enabled = false ;
		
			Load_Enter.renderer.enabled = false ;
			Save_Enter.renderer.enabled = false ;
			Options_Enter.renderer.enabled = false ;
			Credits_Enter.renderer.enabled = false ;
			Return_Enter.renderer.enabled = false ;
			Quit_Enter.renderer.enabled = false ;
			
			int affichage_normal = 0 ;
			
			Vector3 nouv_pos = GetComponent < Transform > ().localPosition ;
		
			// Drops the menu to local y 0 while hidden; Affichage_Menu later puts back the
			// position saved in Awake.
			nouv_pos.y = affichage_normal ;
			GetComponent < Transform > ().localPosition = nouv_pos ;
			
			lancer_Menu_Options = false ;
			ZD_SET_NomSetting = ZDatabase.instance.ReadEncString("ZD_SET_NomSetting") ;
			// Any stored value other than "Settings", including an empty one, arms the automatic
			// options launch.
			if (ZD_SET_NomSetting != "Settings"){
				lancer_Menu_Options = true ;
			}
			
		}

virtual public void Update (){
			
			if (menu_a_afficher == true){
				
			
				// Each frame covers a fraction deltaTime × Menu_Vitesse of the remaining angle,
				// e.g. at 60 fps with speed 5 about 8%, so the turn eases out instead of moving at
				// a steady rate.
				GetComponent < Transform > ().rotation = Quaternion.Slerp((GetComponent < Transform > ().rotation), menu_rotation_arrivee, (Time.deltaTime * Menu_Vitesse));
				// Unity's quaternion equality allows a tiny difference, so this easing approach
				// does reach "equal" and ends the swing.
				if (GetComponent < Transform > ().rotation == menu_rotation_arrivee)
					menu_a_afficher = false ;
			
				// Clearing the flag before starting the coroutine makes the options launch happen
				// once per arming, not on every later arrival.
				if ((menu_a_afficher == false) && (lancer_Menu_Options == true)){
					lancer_Menu_Options = false ;
					StartCoroutine(script_Menu_Options.OnMouseDown());
				}
			}
		}

virtual public void fnc_position_enter (string btn_nom){
			
			// While a selection is locked, hover highlighting is ignored.
			if (selection_efface_autre == false) {
				
				Color coul ;
				
				// Each known name raises the alpha of its label to Apha_Enter; "tous" raises all
				// six, and any other name changes nothing.
				switch ( btn_nom ) {
				
				case "load" :
					
					coul = Load_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Load_Enter.renderer.material.color = coul ;
				
					break ;
				
				case "save" :
				
					coul = Save_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Save_Enter.renderer.material.color = coul ;
				
					break ;
				
				case "options" :
				
					coul = Options_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Options_Enter.renderer.material.color = coul ;
				
					break ;
				
				case "credits" :
				
					coul = Credits_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Credits_Enter.renderer.material.color = coul ;
				
					break ;
				
				case "return" :
				
					coul = Return_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Return_Enter.renderer.material.color = coul ;
				
					break ;
				
				case "quit" :
				
					coul = Quit_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Quit_Enter.renderer.material.color = coul ;
				
					break ;
				
				case "tous" :
				
					coul = Load_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Load_Enter.renderer.material.color = coul ;
				
					coul = Save_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Save_Enter.renderer.material.color = coul ;
					
					coul = Options_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Options_Enter.renderer.material.color = coul ;
					
					coul = Credits_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Credits_Enter.renderer.material.color = coul ;
					
					coul = Return_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Return_Enter.renderer.material.color = coul ;
					
					coul = Quit_Enter.renderer.material.color ;
					coul.a = Apha_Enter ;
					Quit_Enter.renderer.material.color = coul ;
				
					break ;
					}
				}
		}

virtual public void fnc_position_exit (){
			
			// Dims all six labels to Apha_Exit, whichever one the pointer left.
			if (selection_efface_autre == false) {
			
				Color coul = Load_Enter.renderer.material.color ;
				coul.a = Apha_Exit ;
				Load_Enter.renderer.material.color = coul ;
			
				coul = Save_Enter.renderer.material.color ;
				coul.a = Apha_Exit ;
				Save_Enter.renderer.material.color = coul ;
				
				coul = Options_Enter.renderer.material.color ;
				coul.a = Apha_Exit ;
				Options_Enter.renderer.material.color = coul ;
				
				coul = Credits_Enter.renderer.material.color ;
				coul.a = Apha_Exit ;
				Credits_Enter.renderer.material.color = coul ;
				
				coul = Return_Enter.renderer.material.color ;
				coul.a = Apha_Exit ;
				Return_Enter.renderer.material.color = coul ;
				
				coul = Quit_Enter.renderer.material.color ;
				coul.a = Apha_Exit ;
				Quit_Enter.renderer.material.color = coul ;
			}
		}

virtual public void fnc_selection_efface_autre (string btn_nom){
		
		// The lock is set for any name, including an unknown one that hides nothing, and stays set
		// until fnc_PAS_selection runs.
		selection_efface_autre = true ;
		
		switch ( btn_nom ) {
				
			case "load" :					
				// The chosen label stays visible; the other five are hidden, and the colliders on
				// their parent objects are switched off so they cannot take clicks.
				Save_Enter.renderer.enabled = false ;
				Options_Enter.renderer.enabled = false ;
				Credits_Enter.renderer.enabled = false ;
				Return_Enter.renderer.enabled = false ;
				Quit_Enter.renderer.enabled = false ;
				
				Save_Enter.transform.parent.collider.enabled = false ;
				Options_Enter.transform.parent.collider.enabled = false ;
				Credits_Enter.transform.parent.collider.enabled = false ;
				Return_Enter.transform.parent.collider.enabled = false ;
				Quit_Enter.transform.parent.collider.enabled = false ;
				break ;
				
			case "save" :
				Load_Enter.renderer.enabled = false ;
				Options_Enter.renderer.enabled = false ;
				Credits_Enter.renderer.enabled = false ;
				Return_Enter.renderer.enabled = false ;
				Quit_Enter.renderer.enabled = false ;
				
				Load_Enter.transform.parent.collider.enabled = false ;
				Options_Enter.transform.parent.collider.enabled = false ;
				Credits_Enter.transform.parent.collider.enabled = false ;
				Return_Enter.transform.parent.collider.enabled = false ;
				Quit_Enter.transform.parent.collider.enabled = false ;
				break ;
				
			case "options" :
				Load_Enter.renderer.enabled = false ;
				Save_Enter.renderer.enabled = false ;
				Credits_Enter.renderer.enabled = false ;
				Return_Enter.renderer.enabled = false ;
				Quit_Enter.renderer.enabled = false ;
				
				Load_Enter.transform.parent.collider.enabled = false ;
				Save_Enter.transform.parent.collider.enabled = false ;
				Credits_Enter.transform.parent.collider.enabled = false ;
				Return_Enter.transform.parent.collider.enabled = false ;
				Quit_Enter.transform.parent.collider.enabled = false ;
				break ;
				
			case "credits" :
				Load_Enter.renderer.enabled = false ;
				Save_Enter.renderer.enabled = false ;
				Options_Enter.renderer.enabled = false ;
				Return_Enter.renderer.enabled = false ;
				Quit_Enter.renderer.enabled = false ;
				
				Load_Enter.transform.parent.collider.enabled = false ;
				Save_Enter.transform.parent.collider.enabled = false ;
				Options_Enter.transform.parent.collider.enabled = false ;
				Return_Enter.transform.parent.collider.enabled = false ;
				Quit_Enter.transform.parent.collider.enabled = false ;
				break ;
				
			case "return" :
				Load_Enter.renderer.enabled = false ;
				Save_Enter.renderer.enabled = false ;
				Options_Enter.renderer.enabled = false ;
				Credits_Enter.renderer.enabled = false ;
				Quit_Enter.renderer.enabled = false ;
				
				Load_Enter.transform.parent.collider.enabled = false ;
				Save_Enter.transform.parent.collider.enabled = false ;
				Options_Enter.transform.parent.collider.enabled = false ;
				Credits_Enter.transform.parent.collider.enabled = false ;
				Quit_Enter.transform.parent.collider.enabled = false ;
				break ;
				
			case "quit" :
				Load_Enter.renderer.enabled = false ;
				Save_Enter.renderer.enabled = false ;
				Options_Enter.renderer.enabled = false ;
				Credits_Enter.renderer.enabled = false ;
				Return_Enter.renderer.enabled = false ;
				
				Load_Enter.transform.parent.collider.enabled = false ;
				Save_Enter.transform.parent.collider.enabled = false ;
				Options_Enter.transform.parent.collider.enabled = false ;
				Credits_Enter.transform.parent.collider.enabled = false ;
				Return_Enter.transform.parent.collider.enabled = false ;
				break ;
				
			default :
	        break ;
		}
		
	}

virtual public void fnc_PAS_selection (){
			selection_efface_autre = false ;
		}

/// <summary>
/// Opens the menu: stores and mutes the ambient sound, shows the menu at its start pose, resets the
/// labels and starts the swing-in.
/// </summary>
virtual public void Affichage_Menu (){
			
			Volume_Dust_Storm_Avant_Menu = 0f ;
			volume_Dust_Storm_Sound_NOT_enr = true ;
			
			// Reads the current volume into Volume_Dust_Storm_Avant_Menu; e.g. volume 0.6 is
			// copied on the first pass, then equality ends the loop, and a volume of 0 ends it at
			// once.
			while (volume_Dust_Storm_Sound_NOT_enr == true){
				if (Volume_Dust_Storm_Avant_Menu < audiosource_Dust_Storm_Sound.audio.volume)
					Volume_Dust_Storm_Avant_Menu = audiosource_Dust_Storm_Sound.audio.volume ;
				if (Volume_Dust_Storm_Avant_Menu == audiosource_Dust_Storm_Sound.audio.volume)
					volume_Dust_Storm_Sound_NOT_enr = false ;
			}
			
			// The storm sound is muted only after its level has been stored in the public field.
			audiosource_Dust_Storm_Sound.audio.volume = 0f ;
			
			Plane_Objet.renderer.enabled = true ;
		
			Load_Enter.renderer.enabled = true ;
			Save_Enter.renderer.enabled = true ;
			Options_Enter.renderer.enabled = true ;
			Credits_Enter.renderer.enabled = true ;
			Return_Enter.renderer.enabled = true ;
			Quit_Enter.renderer.enabled = true ;
			
			// Restarts from the turned pose and saved position so Update always plays the full
			// swing.
			GetComponent < Transform > ().rotation = menu_rotation_depart ;
			GetComponent < Transform > ().localPosition = menu_position_normale ;
			
			// The lock is cleared first because both alpha calls below return without effect while
			// it is set; after them every label ends at Apha_Exit.
			fnc_PAS_selection() ;
			fnc_position_enter("tous") ;
			fnc_position_exit() ;
			// Hands the rotation over to Update.
			menu_a_afficher = true ;
		}

/// <summary>
/// Shows all labels again and re-enables the six parent colliders that fnc_selection_efface_autre
/// turned off; it does not clear the lock, so the dimming step has no effect while the lock is
/// still set.
/// </summary>
virtual public void Affichage_Colliders_Menu (){
		
			Plane_Objet.renderer.enabled = true ;
		
			Load_Enter.renderer.enabled = true ;
			Save_Enter.renderer.enabled = true ;
			Options_Enter.renderer.enabled = true ;
			Credits_Enter.renderer.enabled = true ;
			Return_Enter.renderer.enabled = true ;
			Quit_Enter.renderer.enabled = true ;

			fnc_position_exit() ;
			
			Load_Enter.transform.parent.collider.enabled = true ;
			Save_Enter.transform.parent.collider.enabled = true ;
			Options_Enter.transform.parent.collider.enabled = true ;
			Credits_Enter.transform.parent.collider.enabled = true ;
			Return_Enter.transform.parent.collider.enabled = true ;
			Quit_Enter.transform.parent.collider.enabled = true ;
		}

/// <summary>
/// Hides the menu and returns it to the start rotation and local y 0; colliders are left as they
/// are.
/// </summary>
virtual public void MenuCache (){
		
			Plane_Objet.renderer.enabled = false ;
		
			Load_Enter.renderer.enabled = false ;
			Save_Enter.renderer.enabled = false ;
			Options_Enter.renderer.enabled = false ;
			Credits_Enter.renderer.enabled = false ;
			Return_Enter.renderer.enabled = false ;
			Quit_Enter.renderer.enabled = false ;
			
			GetComponent < Transform > ().rotation = menu_rotation_depart ;
			
			int affichage_normal = 0 ;
			
			Vector3 nouv_pos = GetComponent < Transform > ().localPosition ;
		
			nouv_pos.y = affichage_normal ;
			GetComponent < Transform > ().localPosition = nouv_pos ;

		}

	public void Main (){}
}
