using UnityEngine;
using System.Collections;

public class descent_colliders_Menus : MonoBehaviour {
	// Artemis_LEm_Descente_2_OK
	// La variation est de 0.0184854  soit 1.8% sur la durée de descente alors que le matteport  et l'automatise de vitesse varie de 1,4%. 
	public GameObject FrstPers_Objet;
	public GameObject Camera_FrstPers_Objet;
	public GameObject Camera_Alarmes_Objet;
	public GameObject Gyro; // * * FACULTATIF *
	public string nom_collider1 = "xxx";  // Facultatif * * FACULTATIF *  Nom "xxx" si pas de beacon
	public GameObject reacteur;
	public AudioClip reacteur_son;  // * * FACULTATIF *
	public float fin_seconde_reacteur;  // * * FACULTATIF *
	public GameObject vent_son_objet; // Facultatif  * * FACULTATIF *
	public AudioClip vent_son; // Facultatif	 * * FACULTATIF *
	public float fin_seconde_vent;  // * * FACULTATIF *
	public GameObject Nom_Collider2_Objet;
	public GameObject fumee_objet;
	public GameObject balcon_objet;
	public Material balcon_vierge_mat;
	public Material balcon_marque_mat;
	public Material balcon_ombres_mat;
	public int balcon_index_mat;
	// Sons Intro et fond
	public AudioClip musique_intro;  // * * FACULTATIF *
	public float musique_delai_s;  // * * FACULTATIF *
	public AudioClip musique_fond_boucle; // * * FACULTATIF *
	public bool Pas_Musique_Fond_Boucle;
	public bool Pas_Fin_Fade = false;
	public float musique_boucle_niveau_baisse;
	public string Collider_Son_Objet_Nom = "collider_son";
	public float new_game_atterro_delai_s; // Facultatif * * FACULTATIF *
	// Alarmes
	// Activation Alarme :
	//		Si Game_Start_New_Game = True => Desactivé dans script Descent_reactor_sound_particles
	//      Si Game_Start_New_Game = False => Mis en route ou pas selon coplétude Zone_Collider_Manager
	// "Alarme"
	public GameObject Alarme_ONOFF_Objet; // Facultatif * * FACULTATIF *
	//"Audio Source Alarme"
	public GameObject Alarme_Son_Objet; // Facultatif * * FACULTATIF *
	// "Audio Source Alarme" effet sonore
	public AudioClip Alarme_3Sons; // Facultatif * * FACULTATIF *
	public AudioClip Alarme_2Sons; // Facultatif * * FACULTATIF *
	public AudioClip Alarme_1Son; // Facultatif * * FACULTATIF *
	// "Altimetre"
	public GameObject Altimetre_Objet; // * * FACULTATIF *
	// colliders de la zone de descente
	public string nom_collider3 = "xxx"; // * * FACULTATIF * Nom "xxx" si pas de main ouverte
	public string nom_collider4 = "xxx"; // * * FACULTATIF *	Nom "xxx" si pas de bouclier
	public GameObject Bouclier_LEM_Objet; // Partie facultative * * FACULTATIF *
	public GameObject Bouclier_LEM_Obturateur_Objet; // Partie facultative* * FACULTATIF *
	public GameObject Bouclier_LEMFixe_Objet; // Partie facultative * * FACULTATIF *
	public GameObject Bouclier_LEM_Ombre_Objet; // Partie facultative * * FACULTATIF *
	// Son des actions de bouclier degage
	public GameObject Bouclier_Son_Objet; // Partie facultative * * FACULTATIF *
	public AudioClip Bouclier_Son; // Partie facultative * * FACULTATIF *
	public float Bouclier_LEM_DecalageY = 70f;
	public float Bouclier_LEM_VitesseY = -100f;
	public float Bouclier_LEM_ForceX = -500f;
	public float Bouclier_LEM_ForceZ = 100f;
	public float Bouclier_LEM_TorqueX = 100f;
	public float Bouclier_LEM_TorqueZ = 100f;
	public string Bouclier_PosCam_Objet_Nom = "Camera Bouclier";
	public string nom_collider5 = "xxx";  // * * FACULTATIF * Nom "xxx" si pas de camera bouclier => position fixe de la camera avant selection menu (Descente dans Frustration par exemple) <=> False
	// Game_Start_New_Game Si False, permet de desactiver la descente et la remplacer par un menu comme dans Artemis
	public bool Menus_NOT_NewGame = true;
	public GameObject GestVisu_Objet;
	public string Descente_Eteind_Nom = "xxx"; // * * FACULTATIF ** Noms "xxx" si GestVisu_Objet est "xxx"
	public string Descente_Allume_Nom = "xxx";
	public string Interieur_Eteind_Nom = "xxx";
	public string Interieur_Allume_Nom = "xxx";
	// Gestion_Niveau_Objet
	public string Niveau_X = "Niveau_X"; // Sauf cas tres rare ne pas changer "Niveau_X"
	public GameObject Gestion_Niveau_Objet;
	// Objets Menus
	public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0"; // A changer si besoin
	public string Menu_Objet_Nom = "Menu_Bridatec_0 ou 1"; // Depend du titre du jeu : Frustration ou Artemis
	public string Camera_Menu_Objet_Nom = "Camera Menu"; // Pas plus que "Camera Menu" dans le jeu
	public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0"; // Pas plus que "_o_Fade_Manager_0" dans le jeu
	// Objets Atterissage
	public string Camera_Accueil_Objet_Nom = "_a_Camera_Accueil_0"; // Pas plus que "_a_Camera_Accueil_0" dans le jeu
	public string Lumiere_Appoint_Nom = "_a_lumiere appoint_0"; // Pas plus que "_a_lumiere appoint_0" dans le jeu 
	public string Soleil_Nom = "_a_Soleil_0";  // Pas plus que "_a_Soleil_0" dans le jeu
	// Dans Atterrissage-IndoorScript_0
	public float Soleil_Int_Intensite = 0.1f;
	public string Dust_Storm_Sound_Nom = "Dust Storm Sound"; // Pas plus que "Dust Storm Sound" dans le jeu
	public float Dust_Storm_Sound_Volume_LEM_Int = 0.2f;
	public float Dust_Storm_Sound_Volume_Porte_Ouverte = 0.7f;
	public bool Photos_OK;  // Renseigné a la fin dans Menu_Bridatec
	public bool Debug_On;  // Debug mode


	private string nom_collider2 = "xxx";  // Fumée Vent de sable // Détecter le collider 2 dans LEm
	private GameObject curseur_gestion_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	private GameObject menu_objet;
	private GameObject fade_Manager_Objet; 
	private GameObject bouclier_poscam_objet;
	private GameObject camera_menu_objet;
	private Camera camera_menu;
	private Camera camera_alarmes;
	private Camera camera_1rstPers;
	private Menu_1 script_Menu_1; 
	private Menu_Return script_Menu_Return; 
	private CrossFade_1 script_CrossFade_1;
	private Gestion_Niveau_1 script_Gestion_Niveau_1;
	private bool pas_son_reacteur = false;
	private bool pas_son_vent = false;
	private bool pas_musique_intro = false;
	private bool pas_musique_fond;
	private bool etat_Pas_Musique_Fond_Boucle = false;
	private bool pas_son_alarme;
	private bool fade_inprogress = true;
	private bool bouclier_son_existe = true;
	private Material[] mats;
	private Quaternion camera_depart;
	private Quaternion camera_bouclier;
	private MouseLook_Mic_0 script_camera_menu_mouseLook_Mic_0;
	private MouseLook_Mic_1 script_camera_menu_mouseLook_Mic_1;
	private Alarme_Inter script_Alarme_Inter;
	private bool valeur_Alarme_Active;
	private bool valeur_Pas_Musique_Fond_Boucle;
	private Altimetre_1 script_Altimetre_1;
	private GestVisu_Eteind_1 script_GestVisu_Eteind_1;
	private GestVisu_Allume_1 script_GestVisu_Allume_1;
	private Vector3 bouclier_hauteur;
	private bool descente_new_game_Not_menu;
	private bool new_game_LEMInt = false;
	private GameObject fade_manager_objet;
	private GameObject camera_accueil;
	private Vector3 LEM_position_depart;
	private Vector3 FrstPersoObjet_position_depart;
	private Vector3 FrstPersoObjet_localposition_depart;
	private bool niveau_charge;
	private AudioListener audiolistener_temp;
	private AudioSource audiosource_Dust_Storm_Sound;
	private bool retour_menu_encours = false;
	private Light lumiere_appoint_light;
	private float lumiere_appoint_intensite;
	private Light soleil_light;
	private float soleil_intensite;
	private Menu_Bouton_Son_1 script_Menu_Bouton_Son_1;
	private GameObject collider_son_objet;
	private BeaconLight_1 script_BeaconLight_1; 
	private bool etat_gyro_lancer;
	private bool etat_gyro_enteindre;
	private MouseLook_Dorberex script_FirstPerso_MouseLook;
	private MouseLook_Dorberex script_camera_frstpers_MouseLook;
	private float FirstPerso_sensitivityX;
	private float FirstPerso_sensitivityY;
	private float CamFrstperso_sensitivityX;
	private float CamFrstperso_sensitivityY;
	
	// Use this for initialization
	
	void Awake () {

		LEM_position_depart = transform.position;
		FrstPersoObjet_position_depart = FrstPers_Objet.transform.position;
		FrstPersoObjet_localposition_depart = FrstPers_Objet.transform.localPosition;
		
		fade_manager_objet = GameObject.Find (Fade_Manager_Objet_Nom);
		script_CrossFade_1 = (CrossFade_1)fade_manager_objet.GetComponent (typeof(CrossFade_1));
		script_GestVisu_Allume_1 = (GestVisu_Allume_1)GestVisu_Objet.GetComponent (typeof(GestVisu_Allume_1));
		script_GestVisu_Eteind_1 = (GestVisu_Eteind_1)GestVisu_Objet.GetComponent (typeof(GestVisu_Eteind_1));
		curseur_gestion_objet = GameObject.Find (Curseur_Gestion_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_gestion_objet.GetComponent (typeof(Curseur_Gestion_1));
		if (Gyro != null)
			script_BeaconLight_1 = (BeaconLight_1)Gyro.GetComponent (typeof(BeaconLight_1)); // false OK
		camera_menu_objet = GameObject.Find (Camera_Menu_Objet_Nom);
		camera_menu = (Camera)camera_menu_objet.GetComponent (typeof(Camera));
		camera_1rstPers = (Camera)Camera_FrstPers_Objet.GetComponent (typeof(Camera));
		if (Camera_Alarmes_Objet != null)
			camera_alarmes = (Camera)Camera_Alarmes_Objet.GetComponent (typeof(Camera));
		bouclier_poscam_objet = GameObject.Find (Bouclier_PosCam_Objet_Nom);
		menu_objet = GameObject.Find (Menu_Objet_Nom);
		script_Menu_1 = (Menu_1)menu_objet.GetComponent (typeof(Menu_1));
		script_Menu_Return = (Menu_Return)script_Menu_1.Return_Enter.transform.parent.GetComponent (typeof(Menu_Return));
		script_Gestion_Niveau_1 = (Gestion_Niveau_1)Gestion_Niveau_Objet.GetComponent (typeof(Gestion_Niveau_1));
		
		pas_son_reacteur = false;
		if (reacteur_son == null)
			pas_son_reacteur = true;
		pas_son_vent = false;
		if (vent_son == null)
			pas_son_vent = true;
		
		bouclier_son_existe = true;
		if (Bouclier_Son == null)
			bouclier_son_existe = false;
		
		pas_musique_intro = false;
		if (musique_intro == null)
			pas_musique_intro = true;

		Pas_Musique_Fond_Boucle = true;
		etat_Pas_Musique_Fond_Boucle = false;
		if (musique_fond_boucle == null)
			etat_Pas_Musique_Fond_Boucle = true;
		
		collider_son_objet = GameObject.Find (Collider_Son_Objet_Nom);
		script_Menu_Bouton_Son_1 = (Menu_Bouton_Son_1)collider_son_objet.GetComponent (typeof(Menu_Bouton_Son_1));
		
		pas_son_alarme = true;
		if (Alarme_Son_Objet != null) {
			if (Alarme_3Sons != null)
				pas_son_alarme = false;
			script_Alarme_Inter = (Alarme_Inter)Alarme_ONOFF_Objet.GetComponent (typeof(Alarme_Inter));
		}
		script_FirstPerso_MouseLook = (MouseLook_Dorberex)FrstPers_Objet.GetComponent (typeof(MouseLook_Dorberex));
		script_camera_frstpers_MouseLook = (MouseLook_Dorberex)Camera_FrstPers_Objet.GetComponent (typeof(MouseLook_Dorberex));
		nom_collider2 = Nom_Collider2_Objet.name;
		audiosource_Dust_Storm_Sound = (AudioSource)GameObject.Find (Dust_Storm_Sound_Nom).GetComponent (typeof(AudioSource));
		lumiere_appoint_light = (Light)GameObject.Find (Lumiere_Appoint_Nom).GetComponent (typeof(Light));
		lumiere_appoint_intensite = lumiere_appoint_light.intensity;
		soleil_light = (Light)GameObject.Find (Soleil_Nom).GetComponent (typeof(Light));
		soleil_intensite = soleil_light.intensity;
		Screen.lockCursor = true;
	} // AWAKE
	

	void Start () {
		// Initialisations 
		script_Menu_1.MenuCache ();  // Au lieu d'etre dans MenuCache sur Awake (pbm pour Clavier avec FrstPers)
		camera_accueil = GameObject.Find (Camera_Accueil_Objet_Nom); // Seule Camera Accueil existe
		if (camera_accueil != null) {
			Destroy (camera_accueil);
		}
		if (pas_son_vent == false) {
			vent_son_objet.audio.clip = vent_son;
			vent_son_objet.audio.Play ();
		}
		reacteur.particleEmitter.emit = false;
		fumee_objet.particleEmitter.emit = false;
		mats = balcon_objet.renderer.materials;
		if (Bouclier_LEM_Objet != null) {
			Bouclier_LEM_Objet.renderer.enabled = false;
			Bouclier_LEMFixe_Objet.renderer.enabled = false;
		}
		script_camera_menu_mouseLook_Mic_0 = (MouseLook_Mic_0)camera_menu_objet.GetComponent (typeof(MouseLook_Mic_0));
		script_camera_menu_mouseLook_Mic_1 = (MouseLook_Mic_1)camera_menu_objet.GetComponent (typeof(MouseLook_Mic_1));
		camera_depart = camera_menu.transform.rotation;
		camera_bouclier = bouclier_poscam_objet.transform.rotation;  // Pas de 0 0 0 0  sinon probleme model camera Bouclier en position voulue
																	// Par exemple : lune black
		camera_menu.transform.rotation = camera_depart;
		script_camera_menu_mouseLook_Mic_0.enabled = true;
		script_camera_menu_mouseLook_Mic_1.enabled = false;
		camera_menu.depth = 1; //en premier
		camera_1rstPers.depth = 0;
		audiolistener_temp = (AudioListener)camera_menu.GetComponent (typeof(AudioListener));
		audiolistener_temp.enabled = true;
		audiolistener_temp = (AudioListener)camera_1rstPers.GetComponent (typeof(AudioListener));
		audiolistener_temp.enabled = false;
		if (Altimetre_Objet != null) {
			script_Altimetre_1 = (Altimetre_1)Altimetre_Objet.GetComponent (typeof(Altimetre_1));
			script_Altimetre_1.Lancer_Alti = false;
		}
		// Debut du Jeu !!
		if (Menus_NOT_NewGame == true) {
			descente_new_game_Not_menu = false; // Artemis
		} else { 
			// Descente inactive et fixe a 70 cm de plus que la position de depart LEM
			descente_new_game_Not_menu = true; // Frustration
			fnc_Init_descente_newgame ();
			if (Bouclier_LEM_Obturateur_Objet != null)
				Bouclier_LEM_Obturateur_Objet.renderer.enabled = true;
			// La descente à la place de CharacterController
			// Attention gestion Exception and debug si Rigidbody is not set !!!!
			if (Bouclier_LEM_Objet != null) {
				Bouclier_LEM_Objet.rigidbody.useGravity = false;
				Bouclier_LEM_Objet.rigidbody.velocity = new Vector3 (Bouclier_LEM_Objet.rigidbody.velocity.x,  // C'est une vitesse
		                                                             Bouclier_LEM_VitesseY,
		                                                             Bouclier_LEM_Objet.rigidbody.velocity.z);
				bouclier_hauteur = Bouclier_LEM_Objet.transform.localPosition;
				bouclier_hauteur.y = transform.localPosition.y + Bouclier_LEM_DecalageY; // C'est l'altitude en fin de descente
				Bouclier_LEM_Objet.transform.localPosition = bouclier_hauteur;
			}
		}
		script_CrossFade_1.Ecouteur_Actif (camera_menu.name);
		// Pour eviter d'appuyer sur echap pendant Game_Start_New_Game avant le Fade
		if (Menus_NOT_NewGame == false && Photos_OK == true) // Début dans descent donc anticiper sur le début avec la camera de descente
			script_CrossFade_1.Camera_A_Utiliser ("Camera 1rstPers SOL"); // Frustration 
		else
			script_CrossFade_1.Camera_A_Utiliser (Camera_Menu_Objet_Nom);
		// Sauvegarde sensitivity
		FirstPerso_sensitivityX = script_FirstPerso_MouseLook.sensitivityX;
		FirstPerso_sensitivityY = script_FirstPerso_MouseLook.sensitivityY;
		CamFrstperso_sensitivityX = script_camera_frstpers_MouseLook.sensitivityX;
		CamFrstperso_sensitivityY = script_camera_frstpers_MouseLook.sensitivityY;
		script_GestVisu_Allume_1.Zone_Nom = Descente_Allume_Nom; // Rien sur Frustration
		script_GestVisu_Eteind_1.Zone_Nom = Descente_Eteind_Nom; // Rien sur Frustration
	} // Start

	
	// Update is called once per frame
	void Update () {
		// Pour eviter que le character au demarrage viennent se dresser par dessus le LEM au depart en position debout
		// Pas besoin si Gestion_Niveau_Objet.GetComponent.Niveau_Charge = true
		if (script_Gestion_Niveau_1.Niveau_Charge == false) {
			transform.position = LEM_position_depart;
			FrstPers_Objet.transform.position = FrstPersoObjet_position_depart; 
		}

		// Musique de fond si musique intro deja passée, e facon Artemis Moon
		if (Pas_Musique_Fond_Boucle == false) {
			if (this.gameObject.audio.isPlaying == false) {
				Pas_Musique_Fond_Boucle = true;
				this.gameObject.audio.loop = true;
				this.gameObject.audio.volume = 1;
				this.gameObject.audio.clip = musique_fond_boucle;
				this.gameObject.audio.Play ();
				script_Menu_Bouton_Son_1.Icone_Son_Play (true);
			}
		}

		// Detection retour de menu
		if (script_Menu_Return.Retour_Menu == true) {
			script_Menu_Return.Retour_Menu = false;
			Restitue_Apres_Menu ();
		}
		
		// Touche ESC ou F2 pour le "New Game"
		// Attention si Game_Start_New_Game = True
		bool condition_fade_en_cours;
		condition_fade_en_cours = false;
		if (descente_new_game_Not_menu && new_game_LEMInt)
			if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.F2))
			if (!retour_menu_encours) {
				new_game_LEMInt = false;
				retour_menu_encours = true;
				if (Gyro != null) {
					etat_gyro_lancer = script_BeaconLight_1.Lancer_Gyro; // sauvegarde
					script_BeaconLight_1.Lancer_Gyro = false;
					etat_gyro_enteindre = script_BeaconLight_1.Allumer_NOT_Eteindre_Gyro; // sauvegarde
					script_BeaconLight_1.Allumer_NOT_Eteindre_Gyro = false;
				}
                script_Gestion_Niveau_1.Sauvegarde_ZD (camera_1rstPers.name);
			
				StartCoroutine (Affiche_Menu ());
			}
	} // UPDATE

	
	void OnTriggerEnter (Collider detection) {
		string nom;
		nom = detection.gameObject.name;
		if (nom == nom_collider4) {  // Bouclier
			// Debut actions Descente/Atterrissage LEM
			// Changement icone GestVisu Descente_Allume
			script_GestVisu_Allume_1.Zone_Nom = Descente_Allume_Nom; // Nom "xxx" si descente_eteind_objet ou comme sur Artemis avec pas de camera bouclier
			if (Altimetre_Objet != null)
				script_Altimetre_1.Lancer_Alti = true;
			Bouclier_LEM_Objet.renderer.enabled = true;
			if (Bouclier_Son_Objet != null)
				((AudioSource)Bouclier_Son_Objet.GetComponent (typeof(AudioSource))).enabled = true;
		} else if (nom == nom_collider5) {  // Bouclier
			// Frustration - Camera menu tourne avec deplacement souris en position de Camera Menu
			// Artemis - Position fixe
		} else if (nom == nom_collider3) {  // main ou pas
			script_Curseur_Gestion_1.fnc_curseur_main_ouverte ();
		} else if (nom == nom_collider1) {  // Beacon
			reacteur.particleEmitter.emit = true;
			if (pas_son_reacteur == false) {
				reacteur.audio.clip = reacteur_son;
				reacteur.audio.Play ();
			}
			if (descente_new_game_Not_menu == true) // Affichage Bouclier_fixe
				Bouclier_LEMFixe_Objet.renderer.enabled = true;
		} else if (nom == nom_collider2) {  // balcon
			fumee_objet.particleEmitter.emit = true;
		}
	}
	
	
	IEnumerator OnTriggerExit (Collider detection) {
		string nom;
		nom = detection.gameObject.name;
		if (nom == nom_collider4) {  // Bouclier
			// Debut actions Descente/Atterrissage LEM
			if (bouclier_son_existe == true) {
				Bouclier_Son_Objet.audio.clip = Bouclier_Son;
				Bouclier_Son_Objet.audio.Play();
			}
			if (Bouclier_LEM_Obturateur_Objet != null)
				Bouclier_LEM_Obturateur_Objet.renderer.enabled = false;
			((Rigidbody)Bouclier_LEM_Objet.GetComponent (typeof(Rigidbody))).constantForce.force = 
				new Vector3 (Bouclier_LEM_ForceX, 0, Bouclier_LEM_ForceZ);
			((Rigidbody)Bouclier_LEM_Objet.GetComponent (typeof(Rigidbody))).AddTorque (Bouclier_LEM_TorqueX, 0, Bouclier_LEM_TorqueZ);
		} else if (nom == nom_collider5) {  // Bouclier
			script_camera_menu_mouseLook_Mic_0.enabled = false; // Frustration
			script_camera_menu_mouseLook_Mic_1.enabled = true;
		} else if (nom == nom_collider3) {  // Main ou pas
			// Comme pour nom_collider1 pour avoir le feedback texte en cours quand dans la main donc a l'envers
		} else if (nom == nom_collider1) {  // Beacon
			reacteur.particleEmitter.emit = false;
			if (reacteur.audio.isPlaying == true) {
				script_CrossFade_1.PAS_FIN_FadeOut = true;
				StartCoroutine(script_CrossFade_1.FadeOutSound1 (fin_seconde_reacteur,
				                                                 (AudioSource)reacteur.GetComponent (typeof(AudioSource))));
				while (script_CrossFade_1.PAS_FIN_FadeOut)
					yield return 0;
				}
			if (vent_son_objet != null && vent_son_objet.audio.isPlaying == true) {
				StartCoroutine(script_CrossFade_1.FadeOutSound1 (fin_seconde_vent,
				                                                 (AudioSource)vent_son_objet.GetComponent (typeof(AudioSource))));
				while (script_CrossFade_1.PAS_FIN_FadeOut)
					yield return 0;
			}
		} else if (nom == nom_collider2) {  // balcon
			fumee_objet.particleEmitter.emit = false;
			mats [balcon_index_mat] = balcon_marque_mat;
			mats [balcon_index_mat + 1] = balcon_ombres_mat;
			balcon_objet.renderer.materials = mats;
			Screen.lockCursor = false;
			script_Curseur_Gestion_1.fnc_curseur_main_ouverte ();
			if (descente_new_game_Not_menu == true) {
				script_GestVisu_Allume_1.Zone_Nom = Interieur_Allume_Nom; // Changement icone GestVisu Interieur_Allume
				script_GestVisu_Eteind_1.Zone_Nom = Interieur_Eteind_Nom;  // Changement icone GestVisu Interieur_Eteind
				// Volume dust_storm sound au debut de l'atterrissage LEM
				if (script_Gestion_Niveau_1.ZD_ENC_Enigme[3] == true) // Porte ouverte
					audiosource_Dust_Storm_Sound.audio.volume = Dust_Storm_Sound_Volume_Porte_Ouverte;  // Pas tres utilise mais
				else
					audiosource_Dust_Storm_Sound.audio.volume = Dust_Storm_Sound_Volume_LEM_Int;
				yield return StartCoroutine (newgame_atterro());  // le temps de l'atterrissage
				if (Altimetre_Objet != null)
					script_Altimetre_1.Lancer_Alti = false;
				lumiere_appoint_light.intensity = 0;  // Obscurité de l'interieur du LEM au depart
				soleil_light.intensity = Soleil_Int_Intensite;
				FrstPers_Objet.transform.localPosition = FrstPersoObjet_localposition_depart; // Remonter la camera FrstPers a sa position de depart
				if (Alarme_Son_Objet != null) {
					Alarme_Son_Objet.audio.clip = Alarme_3Sons; // Alarme par defaut
					if (script_Gestion_Niveau_1.ZD_ENC_Enigme [0] == true) 
						Alarme_Son_Objet.audio.clip = Alarme_2Sons; // Alarme avec ordinateur detruit
					if (script_Gestion_Niveau_1.ZD_ENC_Enigme [1] == true) 
						Alarme_Son_Objet.audio.clip = Alarme_1Son; // Pas d'alarme comeback de Marcel
					if (script_Gestion_Niveau_1.ZD_ENC_Enigme [2] == true) 
						script_Alarme_Inter.Alarme_Active = false; // Alarme neutralisee du poste de pilotage
					else {
						script_Alarme_Inter.Alarme_Active = true;  // Alarme en route
						Alarme_Son_Objet.audio.Play ();
					}
					// Mettre le camera menu a la position sol et Fermer le rideau avant le fondu
					script_Alarme_Inter.Alarme_Fin_Descente = true; // Alarme ne doit avoir aucuns soucis avec le Fade !!!
				}
				// Debut Fade
				script_CrossFade_1.LancerFade = false;
				fade_inprogress = true;
				script_CrossFade_1.camera1 = camera_menu;
				script_CrossFade_1.camera2 = camera_1rstPers;
				script_CrossFade_1.LancerFade = true;
				while (fade_inprogress) {
					yield return 0; // de toute facon Fade prend du temps
					fade_inprogress = script_CrossFade_1.InProgress;
				}
				script_CrossFade_1.Ecouteur_Actif (camera_1rstPers.name);
				new_game_LEMInt = true;
			} else if (descente_new_game_Not_menu == false) {
				// musique avec delai
				yield return StartCoroutine (musique_menu_play (true));
				script_Menu_1.Affichage_Menu ();
				Affichage_Menu_Suite ();
			}
		}
	}
	
	
	IEnumerator newgame_atterro () {
		// Delai pour laisser le temps au LEM de descendre
		yield return new WaitForSeconds (new_game_atterro_delai_s);
	}
	
	
	IEnumerator musique_menu_play (bool avec_delai) { 
		if (avec_delai == true)
			yield return new WaitForSeconds (musique_delai_s);
		if (pas_musique_intro == false) {
			this.gameObject.audio.clip = musique_intro;
			this.gameObject.audio.Play ();
			script_Menu_Bouton_Son_1.Icone_Son_Play (true);
		}
		Pas_Musique_Fond_Boucle = etat_Pas_Musique_Fond_Boucle; // Autorisation musique de fond en boucle 
																//   (ex : Artemis Moon apres l'introduction du jeu avec attente de touche)
		// Camera pour utilisateur clavier (Frustration)
		camera_menu.transform.rotation = camera_depart;
		script_camera_menu_mouseLook_Mic_0.enabled = false;
		script_camera_menu_mouseLook_Mic_1.enabled = false;
	}
	
	public void PAS_marque_reacteur () {
		mats [balcon_index_mat] = balcon_vierge_mat;  // Effacer marque Reacteur
		mats [balcon_index_mat + 1] = balcon_vierge_mat;
		balcon_objet.renderer.materials = mats;
	}
	
	
	public void fnc_Init_descente_newgame () { // initialisation de la descente si la variable Menus_NOT_NewGame = false
		descente_new_game_Not_menu = true;
		new_game_LEMInt = false; // Vaudra true quand descente_new_game_Not_menu passera a false
		PAS_marque_reacteur ();
		Bouclier_LEMFixe_Objet.renderer.enabled = false; // Effacer bouclier Fixe
		pas_musique_intro = true;  // Augmente l'effet de suspens 
		Pas_Musique_Fond_Boucle = true;
		if (this.gameObject.audio.isPlaying == true)
			this.gameObject.audio.Stop ();
		reacteur.audio.Stop ();  // On remettra le son apres le fade
		vent_son_objet.audio.Stop ();  // On remettra le son apres le fade
		if (pas_son_vent == false) {
			vent_son_objet.audio.clip = vent_son;
			vent_son_objet.audio.Play ();
		}
		if (Alarme_Son_Objet != null) {
			script_Alarme_Inter.Alarme_Active = false;
			Alarme_Son_Objet.audio.Stop ();
		}
		if (Bouclier_LEM_Obturateur_Objet != null)
			Bouclier_LEM_Obturateur_Objet.renderer.enabled = true;
		script_camera_menu_mouseLook_Mic_0.enabled = false; // Frustration
		script_camera_menu_mouseLook_Mic_1.enabled = false;
		// Position camera menu bouclier LEM
		camera_menu.transform.rotation = camera_bouclier;
	}
	
	
	public void Affichage_Menu_Suite () { // suite commune pour "Game_Start_New_Game = false" et clicks
		// Rideau ouverte et curseur visible si camera bouclier sur Artemis par exemple
		Screen.lockCursor = false;
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte ();
		// Camera menu a la position menu et rotation frozen sauf pour Clavier - FrstPerson (Frustration)
		camera_menu.transform.rotation = camera_depart;
		script_camera_menu_mouseLook_Mic_0.enabled = false;
		script_camera_menu_mouseLook_Mic_1.enabled = false;
	}
	
	
	public IEnumerator Affiche_Menu () {
		// Sauver informations
		Sauve_Avant_Menu ();
		if (Camera_Alarmes_Objet != null)
		if (camera_alarmes.depth >= 1)
			camera_alarmes.depth = 0;
		if (Alarme_Son_Objet != null)
			script_Alarme_Inter.Alarme_Active = false;
		if (Bouclier_Son_Objet != null)
			((AudioSource)Bouclier_Son_Objet.GetComponent (typeof(AudioSource))).enabled = false;
		// Debut Fondu
		script_CrossFade_1.LancerFade = false; // SetUp pour Starter
		fade_inprogress = true;
		script_CrossFade_1.camera1 = camera_1rstPers;
		script_CrossFade_1.camera2 = camera_menu;
		script_CrossFade_1.LancerFade = true;
		while (fade_inprogress) {
			yield return 0; // de toute facon Fade prend du temps
			fade_inprogress = script_CrossFade_1.InProgress;
		}
		script_CrossFade_1.Ecouteur_Actif (camera_menu.name);
		// Ecran noir pendant 1 seconde pour avoir le temps de mettre le casque (temps de lumière ambiante qui descend de 100 a 0)
		script_CrossFade_1.PAS_FIN_LumiereFadeOut = true;
		StartCoroutine (script_CrossFade_1.FadeLumiere1 (1, 
		                                                 soleil_light,
		                                                 false,  
		                                                 soleil_intensite));
		while (script_CrossFade_1.PAS_FIN_LumiereFadeOut)
			yield return 0;
		lumiere_appoint_light.intensity = lumiere_appoint_intensite;
		Pas_Musique_Fond_Boucle = false; // Stop le son de fond du LEM vaisseau au profit du menu
		// Fin Fondu
		script_Menu_1.Affichage_Menu ();  // Affichage du menu
		Affichage_Menu_Suite ();
	}
	
	
	public void Sauve_Avant_Menu () {
		if (Alarme_Son_Objet != null)
			valeur_Alarme_Active = script_Alarme_Inter.Alarme_Active;
		valeur_Pas_Musique_Fond_Boucle = Pas_Musique_Fond_Boucle;
	}
	
	
	public void Restitue_Apres_Menu () {
		retour_menu_encours = false;
		script_FirstPerso_MouseLook.sensitivityX = FirstPerso_sensitivityX; // Restituer les sensitivity de la camera
		script_FirstPerso_MouseLook.sensitivityY = FirstPerso_sensitivityY;
		script_camera_frstpers_MouseLook.sensitivityX = CamFrstperso_sensitivityX;
		script_camera_frstpers_MouseLook.sensitivityY = CamFrstperso_sensitivityY;
		if (Alarme_Son_Objet != null)
			script_Alarme_Inter.Alarme_Active = valeur_Alarme_Active; // Reactiver l'alarme si activee
		Pas_Musique_Fond_Boucle = valeur_Pas_Musique_Fond_Boucle;
		this.gameObject.audio.Stop ();
		if (Gyro != null) {
			script_BeaconLight_1.Lancer_Gyro = etat_gyro_lancer; // Restitution
			script_BeaconLight_1.Allumer_NOT_Eteindre_Gyro = etat_gyro_enteindre; // Restitution
		}
		new_game_LEMInt = true;
		lumiere_appoint_light.intensity = 0;  // Obscurité de l'interieur du LEM au depart
		soleil_light.intensity = Soleil_Int_Intensite;
	}
	
}
