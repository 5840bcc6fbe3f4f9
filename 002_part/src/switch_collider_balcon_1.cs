/*
 * Runs a first-person scripted sequence. It tracks whether the camera faces a target and, inside
 * gaze triggers, switches cameras and freezes mouse look. It also plays a timed descent, footstep
 * and landing sounds scaled by speed and drop height, and loads the next level after a crossfade
 * when a fall trigger is entered. Awake caches scene objects found by name, and Start records the
 * mouse-look limits, sensitivities and descent endpoints that later calls restore. Update reads
 * the flags set by the trigger callbacks and runs the gaze test, menu key, descent interpolation
 * and sound state each frame. Escape or F2 saves the player pose and fades to the menu, and
 * Restitue_Apres_Menu undoes this when the menu signals a return.
 */
using UnityEngine;
[System.Serializable]
public class switch_collider_balcon_1 : MonoBehaviour
{
	/// <summary>
	/// Names of the two gaze trigger colliders; the player enters and exits both the same way.
	/// </summary>
	public string Nom_Collider1a = "detection_regard_1a";
	public string Nom_Collider1b = "detection_regard_1b";
	public GameObject FirstPerson_Controller_1_Objet;
	public GameObject Camera_FrstPers_Objet;
	public GameObject Camera_Regard_Fonte_Objet;
	public float Regard_AngleX = 220f;
	public float Regard_AngleY;
	public Transform FrstPerson_DescenteChaine_Depart_Objet;
	public Transform FrstPerson_DescenteChaine_Arrivee_Objet;
	/// <summary>
	/// Seconds the scripted descent lasts; with 3, the player is at the midpoint 1.5 s after it
	/// begins.
	/// </summary>
	public float Temps_Descente = 3f;
	/// <summary>
	/// View angles the mouse look is pinned to during the descent, through Devalide_Souris_Perso.
	/// </summary>
	public float DescenteChaine_AngleX = 160f;
	public float DescenteChaine_AngleY = -38f;
	public GameObject Respiration_AudioSource_Objet;
	public AudioClip Descente_Chaine_Son;
	public float Temps_Haletement = 20f;
	public AudioSource Porte_Son_Objet;
	public AudioClip Porte_Son;
	/// <summary>
	/// Drop that, after scaling, gives full landing volume: volume = drop * Coef_Son_Chute /
	/// Hauteur_ChuteForte, clamped to 0..1.
	/// </summary>
	public float Hauteur_ChuteForte = 20f;
	public float Coef_Son_Chute = 1.5f;
	/// <summary>
	/// Added to the take-off height when Space is pressed, so a jump that lands at its own height
	/// still counts a drop of 3.2, giving volume 3.2 * 1.5 / 20 = 0.24.
	/// </summary>
	public float Hauteur_SpaceSaut_Volume = 3.2f;
	public float Minimum_Temps_Saut = 1f;
	/// <summary>
	/// Footstep speed bands: below Vitesse_Min is silent, and below Vitesse_Min_Course uses the
	/// walking clip. At or above Vitesse_Min_Course the running clip plays, reaching pitch 1 at
	/// Vitesse_Max.
	/// </summary>
	public float Vitesse_Max = 23f;
	public float Vitesse_Min_Course = 13f;
	public float Vitesse_Min = 3f;
	public AudioClip Descente_Son;
	public AudioClip Chute_Chaine_Son;
	public Transform A_Pointer_Objet;
	/// <summary>
	/// Largest angle in degrees between the camera forward and the direction to A_Pointer_Objet
	/// that still counts as looking at it.
	/// </summary>
	public float Angle_Max = 60f;
	public GameObject Chaine_Sortie_Objet;
	public string Nom_Collider2 = "p_djene_grande_tour_S_balcon_S-SE_bar_4";
	public string Nom_Collider3 = "First Person Chute";
	public string Nom_Collider4 = "p_grande_tour_porte_seuil_collider";
	public string NiveauSuivant = "Niveau_3";
	public AudioClip Course_Sur_Sable_Son;
	public AudioClip Marche_Sur_Sable_Son;
	public GameObject Gestion_Niveau_Objet;
	public string Camera_Menu_Objet_Nom = "Camera Menu";
	public string Gestion_Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	public GameObject GestVisu_Objet;
	public string Zone_6_Nom_Allume = "Zone_LEM_Allume";
	public string Zone_6_Nom_Eteind = "Zone_LEM_Eteind";
	public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0";
	public string Menu_Objet_Nom = "_q_Menu_Djemter_2";
	public string Musique_Objet_Nom = "_q_hauteur_0_First Person Controller_2";
	public string Collider_Son_Objet_Nom = "collider_son";
	public string Dome_Objet_Nom = "dome_exterieur";
	public string Charger_Niveau_1_Objet_Nom = "_o_Charger_Niveaux_0";
	public string Camera_Zero_Objet_Nom = "camera_zero";
	public string Cam0_Ecran_Noir_Objet_Nom = "Ecran_Noir_Fade";
	public string Cam0_Ecran_Logo_Objet_Nom = "Ecran_Logo_Fade";
	public string Telescope_Vue_Objet_Nom = "telescope_vue";
	public string Telescope_Vue_Astronaute_Objet_Nom = "telescope_vue_astronaute";
	public float Dome_Size_Valeur = 4.25f;
	public bool curseur_defaut_bloque;
	/// <summary>
	/// True only while the player is inside the Nom_Collider4 trigger.
	/// </summary>
	public bool Sur_Seuil_Porte = false;
	private MouseLook_Mick script_camera_frstpers_MouseLook;
	private MouseLook_Mick script_FirstPerso_MouseLook;
	/// <summary>
	/// Mouse-look limits captured in Start so that Valide_Souris_Perso can restore them after
	/// Devalide_Souris_Perso pins them.
	/// </summary>
	private float camera_frstpers_MouseLook_minimumY;
	private float camera_frstpers_MouseLook_maximumY;
	private float FirstPerso_MouseLook_minimumX;
	private float FirstPerso_MouseLook_maximumX;
	private Vector3 descente_depart_pos;
	private Quaternion descente_depart_rot;
	private GameObject gestion_curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	private Gestion_Niveau_1 script_Gestion_Niveau_1;
	private Charger_Niveau_1 script_Charger_Niveau_1;
	private porte_LEM_2 script_Porte_LEM_2;
	private bool descente_son_existe;
	private bool descente_chaine_son_existe;
	private bool chute_chaine_son_existe;
	private bool chute_chaine_deja_passe;
	/// <summary>
	/// Gaze result written by Update and read by OnTriggerEnter; it keeps its last value while
	/// Validation_Var is true or the chain is out.
	/// </summary>
	private bool direction_oK;
	private Vector3 v3FromCamera;
	private float angle;
	/// <summary>
	/// While true, Update stops recomputing direction_oK; gaze triggers and Retour_Menu set it, and
	/// trigger exit and Restitue_Apres_Menu clear it.
	/// </summary>
	public bool Validation_Var;
	public bool Debug_SOR = false;
	public bool Debug_On = false;
	private bouton_chaine script_bouton_chaine;
	private GestVisu_Allume_1 script_GestVisu_Allume_1;
	private GestVisu_Eteind_1 script_GestVisu_Eteind_1;
	private GameObject fade_manager_objet;
	private CrossFade_1 script_CrossFade_1;
	/// <summary>
	/// Shared by the fall branch of OnTriggerEnter and by Retour_Menu to poll the crossfade until
	/// it ends.
	/// </summary>
	private bool fade_inprogress;
	private GameObject menu_objet;
	private Menu_1 script_Menu_1;
	private Menu_Return script_Menu_Return;
	private GameObject camera_menu_objet;
	private MouseLook_Mic_0 script_camera_MouseLook_Mic_0;
	private Camera camera_menu;
	private Camera camera_frstpers;
	private Quaternion camera_depart;
	/// <summary>
	/// Keeps Escape/F2 from starting a second Retour_Menu until Restitue_Apres_Menu clears it.
	/// </summary>
	private bool retour_menu_encours;
	private GameObject musique_objet;
	private Musique_Menus script_Musique_Menus;
	private CharacterController controller;
	private bool marche_sur_sable_OK;
	private AudioSource respiration_audiosource;
	/// <summary>
	/// True from take-off until the landing sound finishes; hauteur_depart is captured only when
	/// this turns true.
	/// </summary>
	private bool etait_en_l_air;
	private Vector3 vitesse_horizontale;
	private Vector3 descente_arrivee_pos;
	private bool pas_en_position_descente_chaine = true;
	private bool descente_lancer_1;
	private float start_time;
	/// <summary>
	/// Makes the first descent frame stamp start_time, so the interpolation starts at 0.
	/// </summary>
	private bool premier_passage_descente = true;
	/// <summary>
	/// Gates the landing check and footsteps; both are off during the descent and while a landing
	/// sound plays.
	/// </summary>
	private bool valide_test_chute = true;
	private bool valide_son_marche = true;
	private bool start_course;
	private float start_course_time;
	private float hauteur_depart;
	private float hauteur_en_cours;
	private float time_dernier_saut;
	private GameObject dome_size_objet;
	private GameObject camera_zero_objet;
	private Camera camera_zero;
	private GameObject cam0_ecran_noir_objet;
	private GameObject cam0_ecran_logo_objet;
	private GameObject telescope_vue_objet;
	private GameObject telescope_vue_astronaute_objet;
	private GameObject charger_niveau_objet;
	private Fondu_Alpha_4 script_Fondu_Alpha_4;
	private GameObject collider_son_objet;
	private Menu_Bouton_Son_1 script_Menu_Bouton_Son_1;
	private float FirstPerso_sensitivityX;
	private float FirstPerso_sensitivityY;
	private float CamFrstperso_sensitivityX;
	private float CamFrstperso_sensitivityY;
	/// <summary>
	/// Marks which sound owns the audio source: the footstep loop or the landing clip.
	/// </summary>
	private bool son_marche_chemin_de_ronde_OK;
	private bool son_space_saut_en_cours_OK;
	private float pitch_val = 1f;
	private float audio_volume = 1f;
	/// <summary>
	/// If a named object is missing or inactive, GameObject.Find returns null and the following
	/// GetComponent call throws, so every name here must match an active scene object.
	/// </summary>
	public virtual void Awake()
	{
		gestion_curseur_objet = GameObject.Find(Gestion_Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)gestion_curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		script_GestVisu_Allume_1 = (GestVisu_Allume_1)GestVisu_Objet.GetComponent(typeof(GestVisu_Allume_1));
		script_GestVisu_Eteind_1 = (GestVisu_Eteind_1)GestVisu_Objet.GetComponent(typeof(GestVisu_Eteind_1));
		script_Gestion_Niveau_1 = (Gestion_Niveau_1)Gestion_Niveau_Objet.GetComponent(typeof(Gestion_Niveau_1));
		script_bouton_chaine = (bouton_chaine)Chaine_Sortie_Objet.GetComponent(typeof(bouton_chaine));
		camera_frstpers = (Camera)Camera_FrstPers_Objet.GetComponent(typeof(Camera));
		script_camera_frstpers_MouseLook = (MouseLook_Mick)Camera_FrstPers_Objet.GetComponent(typeof(MouseLook_Mick));
		script_FirstPerso_MouseLook = (MouseLook_Mick)FirstPerson_Controller_1_Objet.GetComponent(typeof(MouseLook_Mick));
		camera_menu_objet = GameObject.Find(Camera_Menu_Objet_Nom);
		camera_menu = (Camera)camera_menu_objet.GetComponent(typeof(Camera));
		fade_manager_objet = GameObject.Find(Fade_Manager_Objet_Nom);
		script_CrossFade_1 = (CrossFade_1)fade_manager_objet.GetComponent(typeof(CrossFade_1));
		menu_objet = GameObject.Find(Menu_Objet_Nom);
		script_Menu_1 = (Menu_1)menu_objet.GetComponent(typeof(Menu_1));
		// The Menu_Return component sits on the parent of the menu's Return_Enter object; Update
		// polls its Retour_Menu flag.
		script_Menu_Return = (Menu_Return)script_Menu_1.Return_Enter.transform.parent.GetComponent(typeof(Menu_Return));
		// Records which optional clips are assigned; the descent branch checks
		// descente_chaine_son_existe before playing the breathing source.
		descente_son_existe = true;
		if (Descente_Son == null)
		{
			descente_son_existe = false;
		}
		descente_chaine_son_existe = true;
		if (Descente_Chaine_Son == null)
		{
			descente_chaine_son_existe = false;
		}
		chute_chaine_son_existe = true;
		if (Chute_Chaine_Son == null)
		{
			chute_chaine_son_existe = false;
		}
		musique_objet = GameObject.Find(Musique_Objet_Nom);
		script_Musique_Menus = (Musique_Menus)musique_objet.GetComponent(typeof(Musique_Menus));
		collider_son_objet = GameObject.Find(Collider_Son_Objet_Nom);
		script_Menu_Bouton_Son_1 = (Menu_Bouton_Son_1)collider_son_objet.GetComponent(typeof(Menu_Bouton_Son_1));
		charger_niveau_objet = GameObject.Find(Charger_Niveau_1_Objet_Nom);
		script_Charger_Niveau_1 = (Charger_Niveau_1)charger_niveau_objet.GetComponent(typeof(Charger_Niveau_1));
		controller = (CharacterController)gameObject.GetComponent(typeof(CharacterController));
		respiration_audiosource = (AudioSource)Respiration_AudioSource_Objet.GetComponent(typeof(AudioSource));
		// Preloads the breathing source with the descent clip so that entering Nom_Collider2 only
		// has to call Play.
		respiration_audiosource.clip = Descente_Chaine_Son;
		// Spawn height is the first take-off height, so an initial drop is measured from here.
		hauteur_depart = transform.localPosition.y;
		descente_lancer_1 = false;
		valide_test_chute = true;
		valide_son_marche = true;
		etait_en_l_air = false;
		script_FirstPerso_MouseLook = (MouseLook_Mick)FirstPerson_Controller_1_Objet.GetComponent(typeof(MouseLook_Mick));
		script_camera_frstpers_MouseLook = (MouseLook_Mick)Camera_FrstPers_Objet.GetComponent(typeof(MouseLook_Mick));
		dome_size_objet = GameObject.Find(Dome_Objet_Nom);
		camera_zero_objet = GameObject.Find(Camera_Zero_Objet_Nom);
		camera_zero = (Camera)camera_zero_objet.GetComponent(typeof(Camera));
		cam0_ecran_noir_objet = GameObject.Find(Cam0_Ecran_Noir_Objet_Nom);
		cam0_ecran_logo_objet = GameObject.Find(Cam0_Ecran_Logo_Objet_Nom);
		telescope_vue_objet = GameObject.Find(Telescope_Vue_Objet_Nom);
		telescope_vue_astronaute_objet = GameObject.Find(Telescope_Vue_Astronaute_Objet_Nom);
		script_Fondu_Alpha_4 = (Fondu_Alpha_4)cam0_ecran_logo_objet.GetComponent(typeof(Fondu_Alpha_4));
	}
	public virtual void Start()
	{
		// Clears input axes and buttons so keys held during loading do not act on the first frame.
		Input.ResetInputAxes();
		// These captured values are what the Valide methods and Restitue_Apres_Menu write back
		// later.
		camera_frstpers_MouseLook_minimumY = script_camera_frstpers_MouseLook.minimumY;
		camera_frstpers_MouseLook_maximumY = script_camera_frstpers_MouseLook.maximumY;
		FirstPerso_MouseLook_minimumX = script_FirstPerso_MouseLook.minimumX;
		FirstPerso_MouseLook_maximumX = script_FirstPerso_MouseLook.maximumX;
		FirstPerso_sensitivityX = script_FirstPerso_MouseLook.sensitivityX;
		FirstPerso_sensitivityY = script_FirstPerso_MouseLook.sensitivityY;
		CamFrstperso_sensitivityX = script_camera_frstpers_MouseLook.sensitivityX;
		CamFrstperso_sensitivityY = script_camera_frstpers_MouseLook.sensitivityY;
		// Descent endpoints are read once, so moving the marker objects later has no effect.
		descente_depart_pos = FrstPerson_DescenteChaine_Depart_Objet.transform.localPosition;
		descente_depart_rot = FrstPerson_DescenteChaine_Depart_Objet.transform.localRotation;
		descente_arrivee_pos = FrstPerson_DescenteChaine_Arrivee_Objet.transform.localPosition;
		script_CrossFade_1.Cameras_Toutes_Enabled();
		script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
		// Restores the pose saved by Retour_Menu only when both vectors are nonzero; a saved
		// position with rotation (0,0,0) is ignored.
		if (script_Gestion_Niveau_1.ZD_ENC_LocalPosition != new Vector3(0, 0, 0) && script_Gestion_Niveau_1.ZD_ENC_LocalRotation != new Vector3(0, 0, 0))
		{
			transform.localPosition = script_Gestion_Niveau_1.ZD_ENC_LocalPosition;
			transform.localEulerAngles = script_Gestion_Niveau_1.ZD_ENC_LocalRotation;
		}
		script_GestVisu_Eteind_1.Zone_Nom = Zone_6_Nom_Eteind;
		script_GestVisu_Allume_1.Zone_Nom = Zone_6_Nom_Allume;
		script_CrossFade_1.Ecouteur_Actif(camera_frstpers.name);
		script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
		dome_size_objet.transform.localScale = new Vector3(Dome_Size_Valeur, Dome_Size_Valeur, Dome_Size_Valeur);
		FirstPerso_sensitivityX = script_FirstPerso_MouseLook.sensitivityX;
		FirstPerso_sensitivityY = script_FirstPerso_MouseLook.sensitivityY;
		CamFrstperso_sensitivityX = script_camera_frstpers_MouseLook.sensitivityX;
		CamFrstperso_sensitivityY = script_camera_frstpers_MouseLook.sensitivityY;
		// The door clip plays once at level start, and only if one is assigned.
		if (Porte_Son != null)
		{
			Porte_Son_Objet.audio.clip = Porte_Son;
			Porte_Son_Objet.audio.Play();
		}
	}
	public virtual void Update()
	{
		// Gaze test: with Angle_Max 60, an angle of 45 sets direction_oK true, and exactly 60 sets
		// it false.
		if (!script_bouton_chaine.Chaine_Sortie && !Validation_Var)
		{
			v3FromCamera = A_Pointer_Objet.position - Camera_FrstPers_Objet.transform.position;
			angle = Vector3.Angle(v3FromCamera, Camera_FrstPers_Objet.transform.forward);
			if (!(angle >= Angle_Max))
			{
				direction_oK = true;
			}
			else
			{
				direction_oK = false;
			}
		}
		if (!retour_menu_encours)
		{
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.F2))
			{
				retour_menu_encours = true;
				StartCoroutine(Retour_Menu());
			}
		}
		// The menu signals a return by raising this flag, which is cleared here so the restore
		// runs once.
		if (script_Menu_Return.Retour_Menu == true) {
			script_Menu_Return.Retour_Menu = false;
			Restitue_Apres_Menu();
		}
		// Over the descent, t = (Time.time - start_time) / Temps_Descente, and Vector3.Lerp clamps
		// t at 1. Once the elapsed time reaches Temps_Descente, the position equals the arrival
		// exactly and the equality test can end the descent.
		if (descente_lancer_1 == true)
		{
			if (premier_passage_descente == true)
			{
				start_time = Time.time;
				premier_passage_descente = false;
			}
			// The start rotation is forced every frame, so the player cannot turn the body during
			// the descent.
			transform.localRotation = descente_depart_rot;
			transform.localPosition = Vector3.Lerp(descente_depart_pos, descente_arrivee_pos, (Time.time - start_time) / Temps_Descente);
			if (transform.localPosition == descente_arrivee_pos)
			{
				// Keeps the landing check off and clears the airborne state so arriving does not
				// play a landing sound.
				descente_lancer_1 = false;
				audio.Stop();
				etait_en_l_air = false;
				valide_test_chute = false;
				premier_passage_descente = true;
			}
		}
		if (controller.isGrounded == true)
		{
			if (valide_son_marche == true)
			{
				// Only horizontal velocity counts, so falling or climbing speed does not drive
				// footsteps.
				vitesse_horizontale = new Vector3(controller.velocity.x, 0, controller.velocity.z);
				if (!(vitesse_horizontale.magnitude < Vitesse_Min))
				{
					if (!(vitesse_horizontale.magnitude < Vitesse_Min_Course))
					{
						// Volume and pitch share this value: 18 units/s running gives 18/23 ≈
						// 0.78, and 8 units/s walking gives 8/13 ≈ 0.62.
						pitch_val = Mathf.Clamp(vitesse_horizontale.magnitude / Vitesse_Max, 0, 1);
						audio.clip = Course_Sur_Sable_Son;
					}
					else
					{
						pitch_val = Mathf.Clamp(vitesse_horizontale.magnitude / Vitesse_Min_Course, 0, 1);
						audio.clip = Marche_Sur_Sable_Son;
					}
					audio.volume = pitch_val;
					audio.pitch = pitch_val;
					// A clip that was not started as footsteps is stopped first so that the
					// footstep loop can take over the source.
					if (audio.isPlaying == true && !son_marche_chemin_de_ronde_OK)
					{
						audio.Stop();
					}
					son_marche_chemin_de_ronde_OK = true;
					if (!audio.isPlaying)
					{
						audio.loop = true;
						audio.Play();
					}
				}
				else if (son_marche_chemin_de_ronde_OK == true)
				{
					// Below Vitesse_Min the loop is stopped only once, since the flag is cleared
					// here.
					audio.Stop();
					audio.loop = false;
					son_marche_chemin_de_ronde_OK = false;
				}
			}
			// First grounded frame after being airborne: the landing sound replaces any footstep
			// loop.
			if (valide_test_chute == true && etait_en_l_air == true)
			{
				hauteur_en_cours = transform.localPosition.y;
				if (audio.isPlaying == true && !son_space_saut_en_cours_OK)
				{
					audio.Stop();
				}
				son_space_saut_en_cours_OK = true;
				if (!audio.isPlaying)
				{
					valide_test_chute = false;
					valide_son_marche = false;
					// Drop 10 with the defaults gives 10 * 1.5 / 20 = 0.75; any drop above about
					// 13.3 clamps to 1.
					audio_volume = Mathf.Clamp(Mathf.Abs(hauteur_depart - hauteur_en_cours) * Coef_Son_Chute / Hauteur_ChuteForte, 0, 1);
					audio.volume = audio_volume;
					audio.pitch = 1;
					audio.clip = Chute_Chaine_Son;
					audio.loop = false;
					audio.Play();
				}
			}
		}
		else if (!etait_en_l_air && !son_space_saut_en_cours_OK)
		{
			// First airborne frame records the take-off height; later airborne frames skip this
			// because etait_en_l_air is already true.
			hauteur_depart = transform.localPosition.y;
			etait_en_l_air = true;
		}
		// When the landing clip ends, footsteps and the landing check are re-enabled for the next
		// fall.
		if (son_space_saut_en_cours_OK == true && !audio.isPlaying)
		{
			son_space_saut_en_cours_OK = false;
			valide_test_chute = true;
			valide_son_marche = true;
			etait_en_l_air = false;
		}
		if (Input.GetKeyDown(KeyCode.Space) && !etait_en_l_air && !son_space_saut_en_cours_OK)
		{
			// Setting etait_en_l_air here stops the airborne branch from overwriting the raised
			// take-off height on the next frame.
			hauteur_depart = transform.localPosition.y + Hauteur_SpaceSaut_Volume;
			etait_en_l_air = true;
		}
	}
	/// <summary>
	/// Declared as IEnumerator, so Unity runs it as a coroutine and the fall branch can wait across
	/// frames for the fade.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider detection)
	{
		string nom_objet = detection.gameObject.name;
		if (nom_objet == Nom_Collider1a)
		{
			// A gaze trigger reacts only if the player was facing the target on entry and the
			// chain is not out; otherwise nothing changes until exit.
			if (direction_oK == true && !script_bouton_chaine.Chaine_Sortie)
			{
				script_CrossFade_1.Camera_A_Utiliser(((Camera)Camera_Regard_Fonte_Objet.GetComponent(typeof(Camera))).name);
				Devalide_Sensibilite_FrstPerso_FrsCam();
				Validation_Var = true;
			}
		}
		else if (nom_objet == Nom_Collider1b)
		{
			if (direction_oK == true && !script_bouton_chaine.Chaine_Sortie)
			{
				script_CrossFade_1.Camera_A_Utiliser(((Camera)Camera_Regard_Fonte_Objet.GetComponent(typeof(Camera))).name);
				Devalide_Sensibilite_FrstPerso_FrsCam();
				Validation_Var = true;
			}
		}
		else if (nom_objet == Nom_Collider2)
		{
			// Starts the scripted descent: view pinned, footsteps and landing check off, and the
			// fall-trigger guard re-armed.
			Devalide_Souris_Perso(DescenteChaine_AngleX, DescenteChaine_AngleY);
			valide_test_chute = false;
			valide_son_marche = false;
			audio.Stop();
			chute_chaine_deja_passe = false;
			if (descente_chaine_son_existe == true)
			{
				respiration_audiosource.Play();
			}
			premier_passage_descente = true;
			descente_lancer_1 = true;
		}
		else if (nom_objet == Nom_Collider3)
		{
			// The fall trigger acts only once per descent; chute_chaine_deja_passe blocks repeats
			// until Nom_Collider2 resets it.
			valide_test_chute = false;
			if (chute_chaine_deja_passe == true)
			{
				yield break;
			}
			chute_chaine_deja_passe = true;
			script_Gestion_Niveau_1.ZD_ENC_Enigme[1] = true;
			telescope_vue_objet.renderer.enabled = false;
			telescope_vue_astronaute_objet.renderer.enabled = false;
			cam0_ecran_noir_objet.renderer.enabled = true;
			// The logo is made fully transparent before it is enabled, so it starts invisible
			// under the fade.
			Color color = cam0_ecran_logo_objet.renderer.material.color;
			color.a = 0;
			cam0_ecran_logo_objet.renderer.material.color = color;
			cam0_ecran_logo_objet.renderer.enabled = true;
			fade_inprogress = true;
			// The fade flag is lowered before the cameras are assigned and raised after, so the
			// fade is requested only once both cameras are set.
			script_CrossFade_1.LancerFade = false;
			script_CrossFade_1.camera1 = camera_frstpers;
			script_CrossFade_1.camera2 = camera_zero;
			script_CrossFade_1.LancerFade = true;
			// Polls the crossfade each frame and continues only after InProgress turns false.
			while (fade_inprogress == true)
			{
				yield return null;
				fade_inprogress = script_CrossFade_1.InProgress;
			}
			script_CrossFade_1.Ecouteur_Actif(camera_zero.name);
			// Debug_SOR chooses which mode string is stored before the next level is requested.
			if (Debug_SOR == true)
			{
				MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_MODE", "SOR");
			}
			else
			{
				MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_MODE", "ENT");
			}
			// Requests loading of NiveauSuivant without a progress bar.
			script_Charger_Niveau_1.Niveau_A_Atteindre = NiveauSuivant;
			script_Charger_Niveau_1.Affichage_Barre = false;
			script_Charger_Niveau_1.Lancer_ChargerNiveau = true;
		}
		else if (nom_objet == Nom_Collider4)
		{
			Sur_Seuil_Porte = true;
		}
	}
	/// <summary>
	/// Exiting a gaze trigger always restores the first-person camera and sensitivity, even if
	/// entering it changed nothing.
	/// </summary>
	public virtual void OnTriggerExit(Collider detection)
	{
		string nom_objet = detection.gameObject.name;
		if (nom_objet == Nom_Collider1a)
		{
			script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
			Valide_Sensibilite_FrstPerso_FrstCam();
			Validation_Var = false;
		}
		else if (nom_objet == Nom_Collider1b)
		{
			script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
			Valide_Sensibilite_FrstPerso_FrstCam();
			Validation_Var = false;
		}
		else if (nom_objet == Nom_Collider2)
		{
		}
		else if (nom_objet == Nom_Collider3)
		{
		}
		else if (nom_objet == Nom_Collider4)
		{
			Sur_Seuil_Porte = false;
		}
	}
	/// <summary>
	/// Writes back the limits captured in Start, undoing Devalide_Souris_Perso.
	/// </summary>
	public virtual void Valide_Souris_Perso()
	{
		script_camera_frstpers_MouseLook.minimumY = camera_frstpers_MouseLook_minimumY;
		script_camera_frstpers_MouseLook.maximumY = camera_frstpers_MouseLook_maximumY;
		script_FirstPerso_MouseLook.minimumX = FirstPerso_MouseLook_minimumX;
		script_FirstPerso_MouseLook.maximumX = FirstPerso_MouseLook_maximumX;
	}
	/// <summary>
	/// Setting the minimum equal to the maximum pins each axis at the given angle.
	/// </summary>
	public virtual void Devalide_Souris_Perso(float angleX, float angleY)
	{
		script_camera_frstpers_MouseLook.minimumY = angleY;
		script_camera_frstpers_MouseLook.maximumY = angleY;
		script_FirstPerso_MouseLook.minimumX = angleX;
		script_FirstPerso_MouseLook.maximumX = angleX;
	}
	public virtual void Valide_Sensibilite_FrstPerso_FrstCam()
	{
		script_FirstPerso_MouseLook.sensitivityX = FirstPerso_sensitivityX;
		script_FirstPerso_MouseLook.sensitivityY = FirstPerso_sensitivityY;
		script_camera_frstpers_MouseLook.sensitivityX = CamFrstperso_sensitivityX;
		script_camera_frstpers_MouseLook.sensitivityY = CamFrstperso_sensitivityY;
	}
	/// <summary>
	/// Zeroing both mouse-look components freezes looking; Valide_Sensibilite_FrstPerso_FrstCam
	/// restores the values captured in Start.
	/// </summary>
	public virtual void Devalide_Sensibilite_FrstPerso_FrsCam()
	{
		script_FirstPerso_MouseLook.sensitivityX = 0;
		script_FirstPerso_MouseLook.sensitivityY = 0;
		script_camera_frstpers_MouseLook.sensitivityX = 0;
		script_camera_frstpers_MouseLook.sensitivityY = 0;
	}
	/// <summary>
	/// Saves the player pose, freezes the gaze test, then crossfades from the first-person camera
	/// to the menu camera and shows the menu once the fade ends.
	/// </summary>
	public virtual System.Collections.IEnumerator Retour_Menu()
	{
		// Stored so that Start can put the player back at this pose after a reload.
		script_Gestion_Niveau_1.ZD_ENC_LocalPosition = FirstPerson_Controller_1_Objet.transform.localPosition;
		script_Gestion_Niveau_1.ZD_ENC_LocalRotation = FirstPerson_Controller_1_Objet.transform.eulerAngles;
		script_Gestion_Niveau_1.Sauvegarde_ZD(camera_frstpers.name);
		Validation_Var = true;
		fade_inprogress = true;
		script_CrossFade_1.LancerFade = false;
		script_CrossFade_1.camera1 = camera_frstpers;
		script_CrossFade_1.camera2 = camera_menu;
		script_CrossFade_1.LancerFade = true;
		while (fade_inprogress == true)
		{
			yield return null;
			fade_inprogress = script_CrossFade_1.InProgress;
		}
		script_CrossFade_1.Ecouteur_Actif(camera_menu.name);
		// After the fade, the listener moves to the menu camera, the menu music loop flag and
		// sound icon are set, and then the menu is drawn.
		script_Musique_Menus.Pas_Musique_Fond_Boucle = false;
		script_Menu_Bouton_Son_1.Icone_Son_Play(true);
		script_Menu_1.Affichage_Menu();
	}
	/// <summary>
	/// Called once per menu return signal; it re-arms the menu key, writes back the captured
	/// sensitivities and resumes the gaze test.
	/// </summary>
	public virtual void Restitue_Apres_Menu()
	{
		retour_menu_encours = false;
		script_FirstPerso_MouseLook.sensitivityX = FirstPerso_sensitivityX;
		script_FirstPerso_MouseLook.sensitivityY = FirstPerso_sensitivityY;
		script_camera_frstpers_MouseLook.sensitivityX = CamFrstperso_sensitivityX;
		script_camera_frstpers_MouseLook.sensitivityY = CamFrstperso_sensitivityY;
		Validation_Var = false;
	}
}
