/*
 * Drives all the audio and zone bookkeeping of a first-person character on a CharacterController:
 * footsteps, falls, underwater and breathing sounds, desert music, teleports, shield door sounds,
 * and the Escape/F2 return to the menu. Awake finds scene objects by name and caches their
 * components, and Start uses those references to restore a saved spot and pick the walking
 * surface. Update then runs a flag-driven state machine each frame. The valide_* flags choose
 * which checks run, and the trigger callbacks flip those flags and marche_type. A single `audio`
 * source is shared by music, footsteps, falls and the teleport sound, so every branch checks or
 * stops what is playing before it changes the clip.
 */
using Boo.Lang;
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class switch_collider_chemin_de_ronde_1 : MonoBehaviour
{
	public GameObject FirstPerson_Controller_1_Objet;
	public GameObject Camera_FrstPers_Objet;
	public bool curseur_defaut_bloque;
	/// <summary>
	/// Name of the trigger that suspends every per-frame check on entry and re-enables them on
	/// exit.
	/// </summary>
	public string Nom_Collider1 = "Zone_Telep_1_2";
	public AudioClip Chute_Son_Terre;
	public AudioClip Chute_Son_Eau;
	/// <summary>
	/// Divides the fall volume in Update, and is also the height added to the saved position when
	/// leaving for the menu from below the path.
	/// </summary>
	public float Hauteur_ChuteForte = 20f;
	/// <summary>
	/// Multiplier on the fall height before dividing by Hauteur_ChuteForte; with 1.5 and 20, a
	/// 10-unit drop gives volume 0.75.
	/// </summary>
	public float Coef_Son_Chute = 1.5f;
	/// <summary>
	/// Height added to the saved position when leaving for the menu from above
	/// Hauteur_Detection_Chemin_De_Ronde.
	/// </summary>
	public float Hauteur_ChuteESC = 5f;
	/// <summary>
	/// Ground threshold used while on the path: a grounded y at or below it counts as reaching the
	/// desert floor.
	/// </summary>
	public float Hauteur_Detection_Pied_Des_Remparts = 40f;
	/// <summary>
	/// Dividing height between path and desert, used by Start, Update and Retour_Menu.
	/// </summary>
	public float Hauteur_Detection_Chemin_De_Ronde = 100f;
	/// <summary>
	/// Added to the current y when Space is pressed on the ground, so even a flat jump yields a
	/// non-zero landing volume (3.2 * 1.5 / 20 = 0.24).
	/// </summary>
	public float Hauteur_SpaceSaut_Volume = 3.2f;
	public float Minimum_Temps_Saut = 1f;
	/// <summary>
	/// Speeds are horizontal magnitudes. Below Vitesse_Min footsteps stop, from Vitesse_Min_Course
	/// the run clip plays, and Vitesse_Max is the speed at which pitch and volume reach 1.
	/// </summary>
	public float Vitesse_Max = 23f;
	public float Vitesse_Min_Course = 13f;
	public float Vitesse_Min = 5f;
	/// <summary>
	/// Lower clamp for footstep pitch and volume, so slow walking never drops below 0.7.
	/// </summary>
	public float Min_Pitch = 0.7f;
	public GameObject Respiration_AudioSource_Objet;
	public AudioClip Respiration_Son;
	/// <summary>
	/// Seconds of continuous running or wading before the breathing loop starts.
	/// </summary>
	public float Temps_Haletement = 20f;
	/// <summary>
	/// Trigger name of the water surface: entering it switches marche_type to "eau", and leaving it
	/// switches to "sable".
	/// </summary>
	public string Nom_Collider2 = "Surface_visible";
	public AudioClip Sous_L_Eau_Son;
	public AudioClip Marche_Dans_Eau_Son;
	public AudioClip Marche_Sur_Sable_Son;
	public AudioClip Course_Sur_Sable_Son;
	public AudioClip Musique_Desert;
	public Texture2D Logo_Chemin_De_Ronde_Text;
	public Texture2D Logo_Desert_Text;
	/// <summary>
	/// Teleport trigger: entering it moves the player to the transform named by
	/// Destination_De_Telep_1_2_Nom.
	/// </summary>
	public string Nom_Collider3 = "Telep_1_2";
	public string Destination_De_Telep_1_2_Nom = "Telep_1_1";
	public AudioClip TelepSound;
	/// <summary>
	/// Collider disabled on teleport and on Nom_Collider4, and re-enabled when leaving
	/// Nom_Collider15b.
	/// </summary>
	public string Nom_Col_A_Devalider_Telep_1 = "shield_collider_06b";
	public AudioClip Clip_Shield_Inactif;
	public AudioClip Clip_Shield_Actif;
	/// <summary>
	/// Trigger whose entry and exit both disable the shield collider and clear sorti_du_son.
	/// </summary>
	public string Nom_Collider4 = "secu_shield_collider_06b";
	/// <summary>
	/// Each son_collider name pairs with the Porte_Shield object below it. Entering the trigger
	/// plays that object's AudioSource and leaving it stops it.
	/// </summary>
	public string Nom_Collider10 = "son_collider_01";
	public string Nom_Shield10_Objet = "Porte_Shield_01";
	public string Nom_Collider11 = "son_collider_02";
	public string Nom_Shield11_Objet = "Porte_Shield_02";
	public string Nom_Collider12 = "son_collider_03";
	public string Nom_Shield12_Objet = "Porte_Shield_03";
	public string Nom_Collider13 = "son_collider_04";
	public string Nom_Shield13_Objet = "Porte_Shield_04";
	public string Nom_Collider14 = "son_collider_05";
	public string Nom_Shield14_Objet = "Porte_Shield_05";
	public string Nom_Collider15a = "son_collider_06a";
	public string Nom_Shield15a_Objet = "Porte_Shield_06a";
	public string Nom_Collider15b = "son_collider_06b";
	public string Nom_Shield15b_Objet = "Porte_Shield_06b";
	public string Nom_Collider16 = "son_collider_07";
	public string Nom_Shield16_Objet = "Porte_Shield_07";
	public string Nom_Collider17 = "son_collider_08";
	public string Nom_Shield17_Objet = "Porte_Shield_08";
	public string Camera_Menu_Objet_Nom = "Camera Menu";
	public string Gestion_Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	private GameObject gestion_curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	public GameObject GestVisu_Objet;
	private Animation_Parcours_3 script_Animation_Parcours_3;
	private MouseLook_Dorberex script_camera_frstpers_MouseLook;
	private MouseLook_Dorberex script_FirstPerso_MouseLook;
	private float camera_frstpers_MouseLook_minimumY;
	private float camera_frstpers_MouseLook_maximumY;
	private float FirstPerso_MouseLook_minimumX;
	private float FirstPerso_MouseLook_maximumX;
	public GameObject Gestion_Niveau_Objet;
	private Gestion_Niveau_1 script_Gestion_Niveau_1;
	private bool respiration_son_existe;
	private bool Chute_Son_Terre_existe;
	private bool direction_oK;
	private Vector3 v3FromCamera;
	private float angle;
	private bouton_chaine script_bouton_chaine;
	private GestVisu_Allume_1 script_GestVisu_Allume_1;
	private GestVisu_Eteind_1 script_GestVisu_Eteind_1;
	public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0";
	private GameObject fade_manager_objet;
	private CrossFade_1 script_CrossFade_1;
	private bool fade_inprogress;
	public string Menu_Objet_Nom = "_q_Menu_Djemter_2";
	private GameObject menu_objet;
	private Menu_1 script_Menu_1;
	private Menu_Return script_Menu_Return;
	private GameObject camera_menu_objet;
	private MouseLook_Mic_0 script_camera_MouseLook_Mic_0;
	private Camera camera_menu;
	private Camera camera_frstpers;
	private Quaternion camera_depart;
	private bool retour_menu_encours;
	public string Musique_Objet_Nom = "_q_hauteur_0_First Person Controller_2";
	private GameObject musique_objet;
	private Musique_Menus script_Musique_Menus;
	private CharacterController controller;
	private trou_d_eau_sous_l_eau script_trou_d_eau_sous_l_eau;
	/// <summary>
	/// Surface used to pick footstep clips: "chemin_de_ronde", "eau" or "sable". Any other value
	/// plays no footsteps.
	/// </summary>
	private string marche_type;
	private bool marche_dans_l_eau;
	private bool son_marche_dans_l_eau_OK;
	private bool son_marche_chemin_de_ronde_OK;
	private bool son_sous_l_eau_OK;
	private bool course_NOT_marche;
	private bool son_marche_sur_sable_OK;
	private Vector3 vitesse_horizontale;
	private AudioSource respiration_audiosource;
	/// <summary>
	/// True while airborne or after Space. A grounded frame with this set plays the landing sound.
	/// </summary>
	private bool etait_en_l_air;
	/// <summary>
	/// Marks that the shared source is busy with a jump, fall or underwater sound. When that sound
	/// ends, Update re-enables all checks.
	/// </summary>
	private bool son_space_saut_en_cours_OK;
	/// <summary>
	/// Gates the ground-height test. Cleared during landing sounds and inside Nom_Collider1.
	/// </summary>
	private bool valide_test_au_sol;
	private bool valide_test_sous_l_eau;
	private bool valide_test_chute;
	private bool valide_son_marche;
	private bool valide_son_respiration;
	/// <summary>
	/// Time when the current run or wade loop started, compared against Temps_Haletement.
	/// </summary>
	private float depart_respiration_time;
	private bool son_respiration_OK;
	/// <summary>
	/// Height when the character left the ground, or a raised value after Space. The fall volume
	/// uses its difference with the landing height.
	/// </summary>
	private float hauteur_depart;
	private bool hauteur_forte;
	private float hauteur_en_cours;
	public string Collider_Son_Objet_Nom = "collider_son";
	private bool est_DEJA_au_sol;
	public string Dome_Objet_Nom = "dome_exterieur";
	/// <summary>
	/// Makes the desert music play only on the first arrival below hauteur_detection_sol.
	/// </summary>
	private bool premiere_fois_au_sol;
	/// <summary>
	/// While true, Escape/F2 is ignored and the walking and fall checks stay off until the shared
	/// source stops.
	/// </summary>
	private bool musique_desert_en_cours;
	private float time_dernier_saut;
	private Collider col_shield_a_devalider;
	/// <summary>
	/// Set by the teleport so the next entry into Nom_Collider15b plays the inactive shield clip
	/// once.
	/// </summary>
	private bool retour_telep_1_OK;
	/// <summary>
	/// Set on leaving the 15a and 15b sound zones. Entering 15b plays its sound only if this or
	/// retour_telep_1_OK is true.
	/// </summary>
	private bool sorti_du_son;
	private AudioSource audiosource_Shield10;
	private AudioSource audiosource_Shield11;
	private AudioSource audiosource_Shield12;
	private AudioSource audiosource_Shield13;
	private AudioSource audiosource_Shield14;
	private AudioSource audiosource_Shield15a;
	private AudioSource audiosource_Shield15b;
	private AudioSource audiosource_Shield16;
	private AudioSource audiosource_Shield17;
	private GameObject dome_size_objet;
	private Vector3 dome_Size_origine;
	private GameObject collider_son_objet;
	private Menu_Bouton_Son_1 script_Menu_Bouton_Son_1;
	private float FirstPerso_sensitivityX;
	private float FirstPerso_sensitivityY;
	private float CamFrstperso_sensitivityX;
	private float CamFrstperso_sensitivityY;
	public string Zone_Chemin_Arrivee_Allume_Nom = "Zone_Chemin_Arrivee_Allume";
	public string Zone_Chemin_Arrivee_Eteind_Nom = "Zone_Chemin_Arrivee_Eteind";
	public string Zone_Chemin_Desert_Allume_Nom = "Zone_Chemin_Desert_Allume";
	public string Zone_Chemin_Desert_Eteind_Nom = "Zone_Chemin_Desert_Eteind";
	/// <summary>
	/// Current ground threshold. It is Hauteur_Detection_Pied_Des_Remparts when starting on the
	/// path and Hauteur_Detection_Chemin_De_Ronde when starting in the desert.
	/// </summary>
	private float hauteur_detection_sol;
	public string Terrain_Nom = "_a_Terrain_0";
	private float pitch_val;
	public GameObject Gecko_Objet;
	private Transform destination_de_Telep_1_2;
	/// <summary>
	/// Uniform scale given to the dome while on the path. Landing in the desert restores the scale
	/// saved in Start.
	/// </summary>
	public float Dome_Size_Valeur = 4.25f;
	public string Choc_Tag = "verre_lampe";
	public int Choc_Force = 200;
	/// <summary>
	/// Ensures the Gecko start is triggered at most once per instance.
	/// </summary>
	private bool Geck_sorti;
	public bool Sur_Seuil_Porte;
	/// <summary>
	/// Name of the last object the controller touched. Update treats a hit on Terrain_Nom as being
	/// on the ground at any height.
	/// </summary>
	private string dernier_collider_hit_nom;
	public bool Debug_On;
	
	/// <summary>
	/// Gives the fields their first values. Start overwrites most of them, including
	/// musique_desert_en_cours, which it sets to false.
	/// </summary>
	public switch_collider_chemin_de_ronde_1()
	{
		marche_type = "chemin_de_ronde";
		valide_test_au_sol = true;
		valide_test_sous_l_eau = true;
		valide_test_chute = true;
		valide_son_marche = true;
		premiere_fois_au_sol = true;
		musique_desert_en_cours = true;
		sorti_du_son = true;
		pitch_val = 1f;
	}
	
	/// <summary>
	/// Caches every scene reference. Each object looked up with GameObject.Find must exist and be
	/// active, otherwise the following GetComponent call throws a NullReferenceException.
	/// </summary>
	public virtual void Awake()
	{
		gestion_curseur_objet = GameObject.Find(Gestion_Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)gestion_curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		script_Animation_Parcours_3 = (Animation_Parcours_3)Gecko_Objet.GetComponent(typeof(Animation_Parcours_3));
		script_GestVisu_Allume_1 = (GestVisu_Allume_1)GestVisu_Objet.GetComponent(typeof(GestVisu_Allume_1));
		script_GestVisu_Eteind_1 = (GestVisu_Eteind_1)GestVisu_Objet.GetComponent(typeof(GestVisu_Eteind_1));
		script_Gestion_Niveau_1 = (Gestion_Niveau_1)Gestion_Niveau_Objet.GetComponent(typeof(Gestion_Niveau_1));
		camera_frstpers = (Camera)Camera_FrstPers_Objet.GetComponent(typeof(Camera));
		script_camera_frstpers_MouseLook = (MouseLook_Dorberex)Camera_FrstPers_Objet.GetComponent(typeof(MouseLook_Dorberex));
		script_FirstPerso_MouseLook = (MouseLook_Dorberex)FirstPerson_Controller_1_Objet.GetComponent(typeof(MouseLook_Dorberex));
		camera_menu_objet = GameObject.Find(Camera_Menu_Objet_Nom);
		camera_menu = (Camera)camera_menu_objet.GetComponent(typeof(Camera));
		fade_manager_objet = GameObject.Find(Fade_Manager_Objet_Nom);
		script_CrossFade_1 = (CrossFade_1)fade_manager_objet.GetComponent(typeof(CrossFade_1));
		menu_objet = GameObject.Find(Menu_Objet_Nom);
		script_Menu_1 = (Menu_1)menu_objet.GetComponent(typeof(Menu_1));
		// The Menu_Return component sits on the parent of the menu's Return_Enter object. Update
		// polls its Retour_Menu flag.
		script_Menu_Return = (Menu_Return)script_Menu_1.Return_Enter.transform.parent.GetComponent(typeof(Menu_Return));
		Chute_Son_Terre_existe = true;
		if (Chute_Son_Terre == null)
		{
			Chute_Son_Terre_existe = false;
		}
		musique_objet = GameObject.Find(Musique_Objet_Nom);
		script_Musique_Menus = (Musique_Menus)musique_objet.GetComponent(typeof(Musique_Menus));
		collider_son_objet = GameObject.Find(Collider_Son_Objet_Nom);
		script_Menu_Bouton_Son_1 = (Menu_Bouton_Son_1)collider_son_objet.GetComponent(typeof(Menu_Bouton_Son_1));
		script_trou_d_eau_sous_l_eau = (trou_d_eau_sous_l_eau)gameObject.GetComponentInChildren(typeof(trou_d_eau_sous_l_eau));
		controller = (CharacterController)gameObject.GetComponent(typeof(CharacterController));
		// Seeds the fall start height so a landing before any takeoff measures from the spawn
		// height.
		hauteur_depart = transform.localPosition.y;
		time_dernier_saut = (Time.time - 20);
		respiration_audiosource = (AudioSource)Respiration_AudioSource_Objet.GetComponent(typeof(AudioSource));
		// The breathing clip is set once here. Later code only plays and stops this source.
		respiration_audiosource.clip = Respiration_Son;
		script_FirstPerso_MouseLook = (MouseLook_Dorberex)FirstPerson_Controller_1_Objet.GetComponent(typeof(MouseLook_Dorberex));
		script_camera_frstpers_MouseLook = (MouseLook_Dorberex)Camera_FrstPers_Objet.GetComponent(typeof(MouseLook_Dorberex));
		audiosource_Shield10 = (AudioSource)GameObject.Find(Nom_Shield10_Objet).GetComponent(typeof(AudioSource));
		audiosource_Shield11 = (AudioSource)GameObject.Find(Nom_Shield11_Objet).GetComponent(typeof(AudioSource));
		audiosource_Shield12 = (AudioSource)GameObject.Find(Nom_Shield12_Objet).GetComponent(typeof(AudioSource));
		audiosource_Shield13 = (AudioSource)GameObject.Find(Nom_Shield13_Objet).GetComponent(typeof(AudioSource));
		audiosource_Shield14 = (AudioSource)GameObject.Find(Nom_Shield14_Objet).GetComponent(typeof(AudioSource));
		audiosource_Shield15a = (AudioSource)GameObject.Find(Nom_Shield15a_Objet).GetComponent(typeof(AudioSource));
		audiosource_Shield15b = (AudioSource)GameObject.Find(Nom_Shield15b_Objet).GetComponent(typeof(AudioSource));
		audiosource_Shield16 = (AudioSource)GameObject.Find(Nom_Shield16_Objet).GetComponent(typeof(AudioSource));
		audiosource_Shield17 = (AudioSource)GameObject.Find(Nom_Shield17_Objet).GetComponent(typeof(AudioSource));
		col_shield_a_devalider = (Collider)GameObject.Find(Nom_Col_A_Devalider_Telep_1).GetComponent(typeof(Collider));
		dome_size_objet = GameObject.Find(Dome_Objet_Nom);
		destination_de_Telep_1_2 = GameObject.Find(Destination_De_Telep_1_2_Nom).transform;
		Geck_sorti = false;
	}
	
	public virtual void Start()
	{
		// Clears input held from the previous scene so a key still down does not trigger Escape or
		// Space at once.
		Input.ResetInputAxes();
		// Keeps the original look limits so Valide_Souris_Perso can restore them after
		// Devalide_Souris_Perso has locked them.
		camera_frstpers_MouseLook_minimumY = script_camera_frstpers_MouseLook.minimumY;
		camera_frstpers_MouseLook_maximumY = script_camera_frstpers_MouseLook.maximumY;
		FirstPerso_MouseLook_minimumX = script_FirstPerso_MouseLook.minimumX;
		FirstPerso_MouseLook_maximumX = script_FirstPerso_MouseLook.maximumX;
		script_CrossFade_1.Cameras_Toutes_Enabled();
		script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
		// All shield door sounds start silent and play only while the player is inside their
		// trigger.
		audiosource_Shield10.Stop();
		audiosource_Shield11.Stop();
		audiosource_Shield12.Stop();
		audiosource_Shield13.Stop();
		audiosource_Shield14.Stop();
		audiosource_Shield15a.Stop();
		audiosource_Shield15b.Stop();
		audiosource_Shield16.Stop();
		audiosource_Shield17.Stop();
		valide_test_au_sol = true;
		valide_test_chute = true;
		valide_son_marche = true;
		valide_test_sous_l_eau = true;
		valide_son_respiration = false;
		premiere_fois_au_sol = true;
		musique_desert_en_cours = false;
		est_DEJA_au_sol = false;
		etait_en_l_air = true;
		son_space_saut_en_cours_OK = false;
		course_NOT_marche = false;
		son_sous_l_eau_OK = false;
		son_respiration_OK = false;
		son_marche_sur_sable_OK = false;
		son_marche_chemin_de_ronde_OK = false;
		son_marche_dans_l_eau_OK = false;
		// A saved spot is used only when both the position and the rotation are non-zero; an
		// all-zero value counts as no save.
		if ((script_Gestion_Niveau_1.ZD_ENC_LocalPosition != new Vector3(0f, 0f, 0f)) && (script_Gestion_Niveau_1.ZD_ENC_LocalRotation != new Vector3(0f, 0f, 0f)))
		{
			transform.localPosition = script_Gestion_Niveau_1.ZD_ENC_LocalPosition;
			transform.localEulerAngles = script_Gestion_Niveau_1.ZD_ENC_LocalRotation;
			// With a saved y of 80 and a threshold of 100, the player starts on sand with desert
			// zone names, and the threshold stays at 100. A saved y of 120 starts on the path and
			// drops the threshold to 40.
			hauteur_detection_sol = Hauteur_Detection_Chemin_De_Ronde;
			if (!(transform.localPosition.y > hauteur_detection_sol))
			{
				marche_type = "sable";
				script_GestVisu_Allume_1.Zone_Nom = Zone_Chemin_Desert_Allume_Nom;
				script_GestVisu_Eteind_1.Zone_Nom = Zone_Chemin_Desert_Eteind_Nom;
			}
			else
			{
				marche_type = "chemin_de_ronde";
				hauteur_detection_sol = Hauteur_Detection_Pied_Des_Remparts;
				script_GestVisu_Allume_1.Zone_Nom = Zone_Chemin_Arrivee_Allume_Nom;
				script_GestVisu_Eteind_1.Zone_Nom = Zone_Chemin_Arrivee_Eteind_Nom;
			}
		}
		else
		{
			hauteur_detection_sol = Hauteur_Detection_Pied_Des_Remparts;
			script_GestVisu_Allume_1.Zone_Nom = Zone_Chemin_Arrivee_Allume_Nom;
			script_GestVisu_Eteind_1.Zone_Nom = Zone_Chemin_Arrivee_Eteind_Nom;
		}
		// Keeps the look sensitivities so Restitue_Apres_Menu can put them back after the menu.
		FirstPerso_sensitivityX = script_FirstPerso_MouseLook.sensitivityX;
		FirstPerso_sensitivityY = script_FirstPerso_MouseLook.sensitivityY;
		CamFrstperso_sensitivityX = script_camera_frstpers_MouseLook.sensitivityX;
		CamFrstperso_sensitivityY = script_camera_frstpers_MouseLook.sensitivityY;
		script_CrossFade_1.Ecouteur_Actif(camera_frstpers.name);
		script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
		// Stores the dome's scene scale before enlarging it, so landing in the desert can restore
		// it.
		dome_Size_origine = dome_size_objet.transform.localScale;
		dome_size_objet.transform.localScale = new Vector3(Dome_Size_Valeur, Dome_Size_Valeur, Dome_Size_Valeur);
		retour_telep_1_OK = false;
	}
	
	public virtual void Update()
	{
		// Escape/F2 is ignored while a menu return is under way or the desert music plays.
		// retour_menu_encours stays set until Restitue_Apres_Menu.
		if ((!retour_menu_encours) && (!musique_desert_en_cours))
		{
			if ((Input.GetKeyDown(KeyCode.Escape)) || (Input.GetKeyDown(KeyCode.F2)))
			{
				retour_menu_encours = true;
				StartCoroutine(Retour_Menu());
			}
		}
		// The flag is cleared before restoring, so the restore runs once for each menu return.
		if (script_Menu_Return.Retour_Menu == true)
		{
			script_Menu_Return.Retour_Menu = false;
			Restitue_Apres_Menu();
		}
		if (controller.isGrounded == true)
		{
			if (valide_test_au_sol == true)
			{
				hauteur_en_cours = transform.localPosition.y;
				// Ground counts as the desert floor when y is at or below the threshold, or when
				// the last controller hit was the terrain object.
				if ((hauteur_en_cours <= hauteur_detection_sol) || (dernier_collider_hit_nom == Terrain_Nom))
				{
					// On the first landing, every other check is suspended and the desert music
					// plays once, without looping. The block at the end of Update re-enables the
					// checks when the music stops.
					if (premiere_fois_au_sol == true)
					{
						valide_test_chute = false;
						valide_son_marche = false;
						valide_test_sous_l_eau = false;
						etait_en_l_air = false;
						valide_son_respiration = false;
						if (respiration_audiosource.isPlaying == true)
						{
							respiration_audiosource.Stop();
							son_respiration_OK = false;
						}
						premiere_fois_au_sol = false;
						musique_desert_en_cours = true;
						audio.pitch = 1f;
						audio.volume = 1f;
						audio.loop = false;
						audio.clip = Musique_Desert;
						audio.Play();
					}
					// Zone names and the dome scale change once per arrival, not every grounded
					// frame.
					if (!est_DEJA_au_sol)
					{
						est_DEJA_au_sol = true;
						script_GestVisu_Allume_1.Zone_Nom = Zone_Chemin_Desert_Allume_Nom;
						script_GestVisu_Eteind_1.Zone_Nom = Zone_Chemin_Desert_Eteind_Nom;
						dome_size_objet.transform.localScale = dome_Size_origine;
					}
				}
				else if ((est_DEJA_au_sol == true) && (!(hauteur_en_cours < Hauteur_Detection_Chemin_De_Ronde)))
				{
					// Back above the path height after being on the floor: zone names revert, but
					// the dome keeps its restored scale.
					est_DEJA_au_sol = false;
					script_GestVisu_Allume_1.Zone_Nom = Zone_Chemin_Arrivee_Allume_Nom;
					script_GestVisu_Eteind_1.Zone_Nom = Zone_Chemin_Arrivee_Eteind_Nom;
				}
			}
			if (valide_test_sous_l_eau == true)
			{
				// Below comes from the child trou_d_eau_sous_l_eau component.
				if (script_trou_d_eau_sous_l_eau.Below == true)
				{
					// On going under, breathing and the current clip are stopped and the
					// underwater loop starts. Setting son_space_saut_en_cours_OK also blocks Space
					// jumps while submerged.
					if (!son_sous_l_eau_OK)
					{
						valide_test_au_sol = true;
						valide_son_marche = false;
						valide_test_chute = false;
						etait_en_l_air = false;
						son_space_saut_en_cours_OK = true;
						valide_son_respiration = false;
						if (respiration_audiosource.isPlaying == true)
						{
							respiration_audiosource.Stop();
							son_respiration_OK = false;
						}
						if (audio.isPlaying == true)
						{
							audio.Stop();
						}
						audio.volume = 1f;
						audio.clip = Sous_L_Eau_Son;
						audio.loop = true;
						audio.Play();
						son_sous_l_eau_OK = true;
					}
				}
				else
				{
					// Above water, the underwater loop is stopped if it was on, and all checks are
					// re-enabled each grounded frame.
					if (son_sous_l_eau_OK == true)
					{
						son_sous_l_eau_OK = false;
						audio.Stop();
					}
					valide_test_au_sol = true;
					valide_test_chute = true;
					valide_son_marche = true;
					valide_test_sous_l_eau = true;
				}
			}
			if (valide_son_marche == true)
			{
				// Only horizontal speed counts, so falling or jumping does not change the footstep
				// rate.
				vitesse_horizontale = new Vector3(controller.velocity.x, 0, controller.velocity.z);
				if (!(vitesse_horizontale.magnitude < Vitesse_Min))
				{
					if (marche_type == "chemin_de_ronde")
					{
						// Example: a speed of 18 is at least 13, so the run clip plays with pitch
						// 18/23 ≈ 0.78. A speed of 7 plays the walk clip with 7/13 ≈ 0.54, clamped
						// up to 0.7.
						if (!(vitesse_horizontale.magnitude < Vitesse_Min_Course))
						{
							pitch_val = Mathf.Clamp((vitesse_horizontale.magnitude / Vitesse_Max), Min_Pitch, 1f);
							audio.clip = Course_Sur_Sable_Son;
							course_NOT_marche = true;
						}
						else
						{
							pitch_val = Mathf.Clamp((vitesse_horizontale.magnitude / Vitesse_Min_Course), Min_Pitch, 1f);
							audio.clip = Marche_Sur_Sable_Son;
							course_NOT_marche = false;
						}
						audio.volume = pitch_val;
						audio.pitch = pitch_val;
						// If the source is still busy with a non-footstep sound, it is stopped so
						// the loop below restarts with the surface clip.
						if ((audio.isPlaying == true) && (!son_marche_chemin_de_ronde_OK))
						{
							audio.Stop();
						}
						son_marche_chemin_de_ronde_OK = true;
						son_marche_sur_sable_OK = false;
						son_marche_dans_l_eau_OK = false;
						if (!audio.isPlaying)
						{
							// The breathing timer starts only when a run loop (re)starts, so
							// walking never triggers panting.
							if (course_NOT_marche == true)
							{
								depart_respiration_time = Time.time;
								son_respiration_OK = false;
								valide_son_respiration = true;
							}
							audio.loop = true;
							audio.Play();
						}
					}
					else if (marche_type == "eau")
					{
						// In water the ratio always uses Vitesse_Max, and the breathing timer
						// starts at any wading speed.
						pitch_val = Mathf.Clamp((vitesse_horizontale.magnitude / Vitesse_Max), Min_Pitch, 1f);
						audio.clip = Marche_Dans_Eau_Son;
						audio.volume = pitch_val;
						audio.pitch = pitch_val;
						if ((audio.isPlaying == true) && (!son_marche_dans_l_eau_OK))
						{
							audio.Stop();
						}
						son_marche_chemin_de_ronde_OK = false;
						son_marche_sur_sable_OK = false;
						son_marche_dans_l_eau_OK = true;
						if (!audio.isPlaying)
						{
							depart_respiration_time = Time.time;
							son_respiration_OK = false;
							valide_son_respiration = true;
							audio.loop = true;
							audio.Play();
						}
					}
					else if (marche_type == "sable")
					{
						if (!(vitesse_horizontale.magnitude < Vitesse_Min_Course))
						{
							pitch_val = Mathf.Clamp((vitesse_horizontale.magnitude / Vitesse_Max), Min_Pitch, 1f);
							audio.clip = Course_Sur_Sable_Son;
							course_NOT_marche = true;
						}
						else
						{
							pitch_val = Mathf.Clamp((vitesse_horizontale.magnitude / Vitesse_Min_Course), Min_Pitch, 1f);
							audio.clip = Marche_Sur_Sable_Son;
							course_NOT_marche = false;
						}
						audio.volume = pitch_val;
						audio.pitch = pitch_val;
						if ((audio.isPlaying == true) && (!son_marche_sur_sable_OK))
						{
							audio.Stop();
						}
						son_marche_chemin_de_ronde_OK = false;
						son_marche_sur_sable_OK = true;
						son_marche_dans_l_eau_OK = false;
						if (!audio.isPlaying)
						{
							if (course_NOT_marche == true)
							{
								depart_respiration_time = Time.time;
								son_respiration_OK = false;
								valide_son_respiration = true;
							}
							audio.loop = true;
							audio.Play();
						}
					}
				}
				else
				{
					// The source is stopped only if a footstep loop owned it, so a landing or
					// teleport sound is not cut when the player stands still.
					if ((son_marche_chemin_de_ronde_OK == true) || (son_marche_sur_sable_OK == true) || (son_marche_dans_l_eau_OK == true))
					{
						audio.Stop();
						audio.loop = false;
						son_marche_chemin_de_ronde_OK = false;
						son_marche_sur_sable_OK = false;
						son_marche_dans_l_eau_OK = false;
					}
					valide_son_respiration = false;
					if (respiration_audiosource.isPlaying == true)
					{
						respiration_audiosource.Stop();
						son_respiration_OK = false;
					}
				}
			}
			if (valide_son_respiration == true)
			{
				// Example with Temps_Haletement 20: a run loop started at t=100 starts breathing
				// at t=120, once, until stopping resets son_respiration_OK.
				if ((!(Time.time - depart_respiration_time < Temps_Haletement)) && (!son_respiration_OK))
				{
					respiration_audiosource.loop = true;
					respiration_audiosource.Play();
					son_respiration_OK = true;
				}
			}
			// Landing: the water clip is used when the player is inside the water surface trigger,
			// and the ground clip otherwise.
			if ((valide_test_chute == true) && (etait_en_l_air == true))
			{
				hauteur_en_cours = transform.localPosition.y;
				if (!marche_dans_l_eau)
				{
					audio.clip = Chute_Son_Terre;
				}
				else
				{
					audio.clip = Chute_Son_Eau;
				}
				if ((audio.isPlaying == true) && (!son_space_saut_en_cours_OK))
				{
					audio.Stop();
				}
				son_space_saut_en_cours_OK = true;
				if (!audio.isPlaying)
				{
					valide_test_au_sol = false;
					valide_test_chute = false;
					valide_son_marche = false;
					valide_test_sous_l_eau = false;
					valide_son_respiration = false;
					// Volume grows with drop height: starting at 30 and landing at 20 gives 10 *
					// 1.5 / 20 = 0.75, and any drop of 13.3 or more clamps to 1.
					audio.volume = Mathf.Clamp(((Mathf.Abs(hauteur_depart - hauteur_en_cours) * Coef_Son_Chute) / Hauteur_ChuteForte), 0f, 1f);
					audio.pitch = 1f;
					audio.loop = false;
					audio.Play();
				}
			}
		}
		else
		{
			// Records the height once at the moment the controller leaves the ground.
			if (!etait_en_l_air)
			{
				hauteur_depart = transform.localPosition.y;
				etait_en_l_air = true;
			}
		}
		if (Input.GetKeyDown(KeyCode.Space))
		{
			// A jump counts only from the ground and when no jump or fall sound is pending. Its
			// start height is raised so even a flat jump gives an audible landing.
			if ((!etait_en_l_air) && (!son_space_saut_en_cours_OK))
			{
				hauteur_depart = (transform.localPosition.y + Hauteur_SpaceSaut_Volume);
				son_space_saut_en_cours_OK = true;
				etait_en_l_air = true;
			}
		}
		// When the desert music ends, every check is re-enabled and the jump state is reset.
		if (musique_desert_en_cours == true)
		{
			if (!audio.isPlaying)
			{
				musique_desert_en_cours = false;
				valide_test_au_sol = true;
				valide_test_chute = true;
				valide_son_marche = true;
				valide_test_sous_l_eau = true;
				valide_son_respiration = false;
				etait_en_l_air = false;
				son_space_saut_en_cours_OK = false;
			}
		}
		// Releases the jump, fall or underwater lock as soon as the shared source falls silent.
		if (son_space_saut_en_cours_OK == true)
		{
			if (!audio.isPlaying)
			{
				valide_test_au_sol = true;
				valide_test_chute = true;
				valide_son_marche = true;
				valide_test_sous_l_eau = true;
				valide_son_respiration = false;
				etait_en_l_air = false;
				son_space_saut_en_cours_OK = false;
			}
		}
	}
	
	/// <summary>
	/// Dispatches on the entered object's name. It returns IEnumerator so Unity runs it as a
	/// coroutine, allowing the wait after the teleport.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider detection)
	{
		string nom_collider = detection.gameObject.name;
		if (nom_collider == Nom_Collider1)
		{
			// Inside this zone all checks stop. The desert music is left playing, and any other
			// sound is cut.
			if (!musique_desert_en_cours)
			{
				audio.Stop();
			}
			valide_test_au_sol = false;
			valide_test_chute = false;
			valide_son_marche = false;
			valide_test_sous_l_eau = false;
			valide_son_respiration = false;
		}
		else if (nom_collider == Nom_Collider2)
		{
			marche_dans_l_eau = true;
			marche_type = "eau";
		}
		else if (nom_collider == Nom_Collider3)
		{
			// The teleport disables the shield collider, marks the return for the 15b sound,
			// clears the airborne flag so no fall sound plays, and restarts the shared source with
			// the teleport clip before moving the player.
			col_shield_a_devalider.enabled = false;
			retour_telep_1_OK = true;
			etait_en_l_air = false;
			audio.volume = 1f;
			audio.pitch = 1f;
			audio.loop = false;
			audio.clip = TelepSound;
			if (audio.isPlaying == true)
			{
				audio.Stop();
			}
			audio.Play();
			transform.position = destination_de_Telep_1_2.transform.position;
			marche_type = "chemin_de_ronde";
			yield return new WaitForSeconds(1.5f);
		}
		else if (nom_collider == Nom_Collider4)
		{
			col_shield_a_devalider.enabled = false;
			sorti_du_son = false;
		}
		else if (nom_collider == Nom_Collider10)
		{
			audiosource_Shield10.Play();
		}
		else if (nom_collider == Nom_Collider11)
		{
			audiosource_Shield11.Play();
		}
		else if (nom_collider == Nom_Collider12)
		{
			audiosource_Shield12.Play();
		}
		else if (nom_collider == Nom_Collider13)
		{
			audiosource_Shield13.Play();
		}
		else if (nom_collider == Nom_Collider14)
		{
			audiosource_Shield14.Play();
		}
		else if (nom_collider == Nom_Collider15a)
		{
			audiosource_Shield15a.Play();
		}
		else if (nom_collider == Nom_Collider15b)
		{
			// After a teleport, 15b switches to the non-looping inactive clip. The sound plays
			// only after leaving a sound zone or coming from the teleport, and the teleport mark
			// is then cleared so it applies once.
			if (retour_telep_1_OK == true)
			{
				audiosource_Shield15b.loop = false;
				audiosource_Shield15b.audio.clip = Clip_Shield_Inactif;
			}
			if ((sorti_du_son == true) || (retour_telep_1_OK == true))
			{
				audiosource_Shield15b.Play();
			}
			retour_telep_1_OK = false;
		}
		else if (nom_collider == Nom_Collider16)
		{
			audiosource_Shield16.Play();
		}
		else if (nom_collider == Nom_Collider17)
		{
			audiosource_Shield17.Play();
		}
	}
	
	public virtual void OnTriggerExit(Collider detection)
	{
		string nom_collider = detection.gameObject.name;
		// Re-enables all checks that entering Nom_Collider1 suspended, but breathing stays off
		// until the next run.
		if (nom_collider == Nom_Collider1)
		{
			valide_test_au_sol = true;
			valide_test_chute = true;
			valide_son_marche = true;
			valide_test_sous_l_eau = true;
			valide_son_respiration = false;
		}
		else if (nom_collider == Nom_Collider2)
		{
			// Leaving the water surface always switches to sand, wherever the player was before.
			marche_dans_l_eau = false;
			marche_type = "sable";
		}
		else if (nom_collider == Nom_Collider3)
		{
			// Leaving the teleport trigger restores the arrival zone names and enlarges the dome
			// again.
			script_GestVisu_Allume_1.Zone_Nom = Zone_Chemin_Arrivee_Allume_Nom;
			script_GestVisu_Eteind_1.Zone_Nom = Zone_Chemin_Arrivee_Eteind_Nom;
			dome_size_objet.transform.localScale = new Vector3(Dome_Size_Valeur, Dome_Size_Valeur, Dome_Size_Valeur);
		}
		else if (nom_collider == Nom_Collider4)
		{
			col_shield_a_devalider.enabled = false;
			sorti_du_son = false;
		}
		else if (nom_collider == Nom_Collider10)
		{
			audiosource_Shield10.Stop();
		}
		else if (nom_collider == Nom_Collider11)
		{
			audiosource_Shield11.Stop();
		}
		else if (nom_collider == Nom_Collider12)
		{
			audiosource_Shield12.Stop();
		}
		else if (nom_collider == Nom_Collider13)
		{
			audiosource_Shield13.Stop();
		}
		else if (nom_collider == Nom_Collider14)
		{
			audiosource_Shield14.Stop();
		}
		else if (nom_collider == Nom_Collider15a)
		{
			// Leaving 15a allows the next 15b entry to play its sound.
			sorti_du_son = true;
			audiosource_Shield15a.Stop();
		}
		else if (nom_collider == Nom_Collider15b)
		{
			// Leaving 15b re-enables the shield collider and restores its looping active clip for
			// the next entry.
			audiosource_Shield15b.Stop();
			col_shield_a_devalider.enabled = true;
			audiosource_Shield15b.loop = true;
			audiosource_Shield15b.audio.clip = Clip_Shield_Actif;
			sorti_du_son = true;
		}
		else if (nom_collider == Nom_Collider16)
		{
			audiosource_Shield16.Stop();
		}
		else if (nom_collider == Nom_Collider17)
		{
			audiosource_Shield17.Stop();
		}
	}
	
	/// <summary>
	/// Puts back the look limits saved in Start.
	/// </summary>
	public virtual void Valide_Souris_Perso()
	{
		script_camera_frstpers_MouseLook.minimumY = camera_frstpers_MouseLook_minimumY;
		script_camera_frstpers_MouseLook.maximumY = camera_frstpers_MouseLook_maximumY;
		script_FirstPerso_MouseLook.minimumX = FirstPerso_MouseLook_minimumX;
		script_FirstPerso_MouseLook.maximumX = FirstPerso_MouseLook_maximumX;
	}
	
	/// <summary>
	/// Setting minimum and maximum to the same angle locks each look axis at that angle.
	/// </summary>
	public virtual void Devalide_Souris_Perso(float angleX, float angleY)
	{
		script_camera_frstpers_MouseLook.minimumY = angleY;
		script_camera_frstpers_MouseLook.maximumY = angleY;
		script_FirstPerso_MouseLook.minimumX = angleX;
		script_FirstPerso_MouseLook.maximumX = angleX;
	}
	
	/// <summary>
	/// Saves the player's spot, fades from the first-person camera to the menu camera, then shows
	/// the menu.
	/// </summary>
	public virtual IEnumerator Retour_Menu()
	{
		script_Gestion_Niveau_1.ZD_ENC_LocalPosition = FirstPerson_Controller_1_Objet.transform.localPosition;
		// A y of 50 below the threshold of 100 is saved as 70 with the desert logo. A y of 120 on
		// the path is saved as 125 with the path logo.
		if (!(transform.localPosition.y > Hauteur_Detection_Chemin_De_Ronde))
		{
			script_Gestion_Niveau_1.ZD_ENC_LocalPosition.y = (script_Gestion_Niveau_1.ZD_ENC_LocalPosition.y + Hauteur_ChuteForte);
			script_Gestion_Niveau_1.ZD_ENC_LogoScene = Logo_Desert_Text;
		}
		else
		{
			script_Gestion_Niveau_1.ZD_ENC_LocalPosition.y = (script_Gestion_Niveau_1.ZD_ENC_LocalPosition.y + Hauteur_ChuteESC);
			script_Gestion_Niveau_1.ZD_ENC_LogoScene = Logo_Chemin_De_Ronde_Text;
		}
		script_Gestion_Niveau_1.ZD_ENC_LocalRotation = FirstPerson_Controller_1_Objet.transform.eulerAngles;
		script_Gestion_Niveau_1.Sauvegarde_ZD(camera_frstpers.name);
		fade_inprogress = true;
		// LancerFade is cleared before the two cameras are assigned and raised after.
		script_CrossFade_1.LancerFade = false;
		script_CrossFade_1.camera1 = camera_frstpers;
		script_CrossFade_1.camera2 = camera_menu;
		script_CrossFade_1.LancerFade = true;
		// The loop waits at least one frame, then polls InProgress until the fade reports it is
		// done.
		while (fade_inprogress == true)
		{
			yield return null;
			fade_inprogress = script_CrossFade_1.InProgress;
		}
		// The listener, menu music and menu display switch only after the fade ends.
		script_CrossFade_1.Ecouteur_Actif(camera_menu.name);
		script_Musique_Menus.Pas_Musique_Fond_Boucle = false;
		script_Menu_Bouton_Son_1.Icone_Son_Play(true);
		script_Menu_1.Affichage_Menu();
	}
	
	/// <summary>
	/// Re-arms Escape/F2 and restores the look sensitivities saved in Start.
	/// </summary>
	public virtual void Restitue_Apres_Menu()
	{
		retour_menu_encours = false;
		script_FirstPerso_MouseLook.sensitivityX = FirstPerso_sensitivityX;
		script_FirstPerso_MouseLook.sensitivityY = FirstPerso_sensitivityY;
		script_camera_frstpers_MouseLook.sensitivityX = CamFrstperso_sensitivityX;
		script_camera_frstpers_MouseLook.sensitivityY = CamFrstperso_sensitivityY;
	}
	
	/// <summary>
	/// Called for every controller contact. The stored name feeds the terrain test in Update.
	/// </summary>
	public virtual void OnControllerColliderHit(ControllerColliderHit Hit)
	{
		dernier_collider_hit_nom = Hit.gameObject.name;
		// Objects with Choc_Tag become triggers and are pushed along the player's facing direction
		// by Choc_Force. The hit object must have a Rigidbody.
		if (Hit.gameObject.tag == Choc_Tag)
		{
			if (!Hit.gameObject.collider.isTrigger)
			{
				Hit.gameObject.collider.isTrigger = true;
			}
			Hit.rigidbody.AddForce(transform.forward * Choc_Force);
			// Starts the Gecko from position 0 only if it is not already jumping, and Geck_sorti
			// stops any later hit from doing it again.
			if (!Geck_sorti)
			{
				if (!script_Animation_Parcours_3.Saut_Point_Depart)
				{
					script_Animation_Parcours_3.Num_Position_Depart = 0;
					script_Animation_Parcours_3.Saut_Point_Depart = true;
					Geck_sorti = true;
				}
			}
		}
	}
}
