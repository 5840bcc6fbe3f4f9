/*
 * Runs the first-person player's per-frame audio, look-lock and fall logic, and reacts to trigger
 * volumes that it recognises by object name. Awake caches the scene objects and components; Start
 * saves the mouse-look limits, restores a saved position and picks the active zones. Update then
 * checks the gaze toward a target, menu keys, underwater and walking sounds, the scripted chain
 * descent, and landing after a fall. Trigger enter and exit set flags that Update reads, such as
 * `marche_dans_l_eau`, `descente_lancer_1` and `Validation_Var`, or drive other scripts directly.
 * Escape or F2 saves the player's state and crossfades to the menu camera until the menu reports a
 * return.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class switch_collider_1 : MonoBehaviour 
{
	public GameObject FirstPerson_Controller_1_Objet;
	public GameObject Camera_FrstPers_Objet;
	public AudioSource Porte_Son_Objet;
	public AudioClip Porte_Son;
	public bool curseur_defaut_bloque = false;
	public string Nom_Collider1a = "detection_regard_1a";
	public string Nom_Collider1b = "detection_regard_1b";
	public GameObject Camera_Regard_Fonte_Objet;
	/// <summary>
	/// Yaw and pitch that the look is pinned to while the player stands in a gaze trigger and looks
	/// toward the target.
	/// </summary>
	public float Regard_AngleX = 220;
	public float Regard_AngleY;
	public string Nom_Collider2 = "xxx";
	public string Nom_Collider3 = "p_djene_grande_tour_S_balcon_S-SE_bar_4";
	public string Nom_Collider4 = "First Person Chute";
	public Transform FrstPerson_DescenteChaine_Depart_Objet;
	public Transform FrstPerson_DescenteChaine_Arrivee_Objet;
	public float Temps_Descente = 3f;
	public float DescenteChaine_AngleX = 100;
	public float DescenteChaine_AngleY = -38;	
	public GameObject Respiration_AudioSource_Objet;
	public AudioClip Descente_Chaine_Son;
	public float Temps_Haletement = 20f;
	public float Hauteur_ChuteForte = 20f;
	/// <summary>
	/// Height at or below which a landing counts as reaching the ground level. Together with
	/// Hauteur_ChuteForte it also sets the zone choice on restore: a saved y above 40 + 20 = 60
	/// selects the zone 6 names.
	/// </summary>
	public float Hauteur_Detection_Sol = 40f;
	public float Minimum_Hauteur_Chute = 3.2f;
	public float Minimum_Temps_Saut = 1f;
	/// <summary>
	/// Divisor for the footstep pitch. Vitesse_Min is the horizontal speed at which footstep sounds
	/// start.
	/// </summary>
	public float Vitesse_Max = 20;
	public float Vitesse_Min = 15;
	public AudioClip Descente_Son;
	public AudioClip Chute_Chaine_Son;
	public Transform A_Pointer_Objet;
	/// <summary>
	/// Largest angle, in degrees, between the camera's forward vector and the direction to
	/// A_Pointer_Objet that still counts as looking at it.
	/// </summary>
	public float Angle_Max = 60;
	/// <summary>
	/// While true, Update stops refreshing direction_oK. It is set on a successful gaze trigger and
	/// during the return to the menu.
	/// </summary>
	public bool Validation_Var = false;
	public GameObject Chaine_Sortie_Objet;
	public string Nom_Collider5 = "Sphere_visu";
	public GameObject Roseaux_Fond_Objet;
	public string Nom_Collider6 = "xxx";
	public GameObject GestVisu_Objet;
	public string Zone_6_Nom_Allume = "Zone_LEM_Allume";
	public string Zone_6_Nom_Eteind = "Zone_LEM_Eteind";
	public string Nom_Collider7 = "Zone_Chemin_de_Ronde_Allume";
	public string Zone_7_Nom_Allume = "Zone_Chemin_de_Ronde_Allume";
	public string Zone_7_Nom_Eteind = "xxx";
	public string Nom_Collider8 = "p_grande_tour_porte_seuil_collider";
	public string Nom_Collider9 = "Surface_visible";
	public AudioClip Sous_L_Eau_Son;
	public AudioClip Marche_Dans_Eau_Son;
	public AudioClip Marche_Sur_Sable_Son;
	public AudioClip Musique_Desert;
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
	public string Nom_Collider15 = "son_collider_06";
	public string Nom_Shield15_Objet = "Porte_Shield_06";	
	public string Nom_Collider16 = "son_collider_07";
	public string Nom_Shield16_Objet = "Porte_Shield_07";	
	public string Nom_Collider17 = "son_collider_08";
	public string Nom_Shield17_Objet = "Porte_Shield_08";	
	public string Camera_Menu_Objet_Nom = "Camera Menu";
	public string Gestion_Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	public GameObject Gestion_Niveau_2_Objet;
	public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0";
	public string Menu_Objet_Nom = "_q_Menu_Djemter_2";
	public string Musique_Objet_Nom = "_q_hauteur_0_First Person Controller_2";
	public string Dome_Objet_Nom = "dome_exterieur";
	public float Dome_Size_Valeur = 4.25f;
	public string Choc_Tag = "verre_lampe";
	public int Choc_Force = 10;
	public bool Sur_Seuil_Porte = false;
	public bool Debug_On = false;
	
	
	Roseaux_Fond Script_Roseaux_Fond;
	MouseLook script_camera_frstpers_MouseLook;
	MouseLook script_FirstPerso_MouseLook;
	float camera_frstpers_MouseLook_minimumY;
	float camera_frstpers_MouseLook_maximumY;
	float FirstPerso_MouseLook_minimumX;
	float FirstPerso_MouseLook_maximumX;
	Vector3 descente_depart_pos;
	Quaternion descente_depart_rot;
	GameObject gestion_curseur_objet;
	Curseur_Gestion_1 script_Curseur_Gestion_1;
	Gestion_Niveau_1 script_Gestion_Niveau_1;
	porte_LEM_2 script_Porte_LEM_2;
	/// <summary>
	/// These three flags record whether the matching clip was assigned. Only
	/// descente_chaine_son_existe is read below.
	/// </summary>
	bool descente_son_existe;
	bool descente_chaine_son_existe;
	bool chute_chaine_son_existe;
	/// <summary>
	/// Track which looping clip `audio` currently holds, so a change of ground type stops the old
	/// clip before the new one starts.
	/// </summary>
	bool pas_en_position_descente_chaine = true;
	bool chute_chaine_deja_passe;
	bool direction_oK;
	Vector3 v3FromCamera;
	float angle;
	bouton_chaine script_bouton_chaine;
	GestVisu_Allume_1 script_GestVisu_Allume_1;
	GestVisu_Eteind_1 script_GestVisu_Eteind_1;
	GameObject fade_manager_objet;
	CrossFade_1 script_CrossFade_1;
	bool fade_inprogress;
	GameObject menu_objet;
	Menu_1 script_Menu_1;
	Menu_Return script_Menu_Return;
	GameObject camera_menu_objet;
	MouseLook_Mic_0 script_camera_MouseLook_Mic_0;
	Camera camera_menu;
	Camera camera_frstpers;
	Quaternion camera_depart;
	bool retour_menu_encours;
	GameObject musique_objet;
	Musique_Menus script_Musique_Menus;
	CharacterController controller;
	trou_d_eau_sous_l_eau script_trou_d_eau_sous_l_eau;
	bool marche_dans_l_eau;
	bool sous_l_eau_OK;
	bool marche_dans_l_eau_OK;
	bool marche_sur_sable_OK;
	AudioSource respiration_audiosource;
	/// <summary>
	/// Set once the player moves Minimum_Hauteur_Chute away from hauteur_depart, or when the chain
	/// descent finishes. The next valid grounded frame then treats the moment as a landing.
	/// </summary>
	bool etait_en_l_air;
	bool descente_lancer_1 = false;
	Vector3 vitesse_horizontale;
	Vector3 descente_arrivee_pos;
	float start_time;
	bool premier_passage_descente = true;
	bool teste_chute = true;
	bool valide_son_marche = true;
	bool start_course;
	float start_course_time;
	bool respiration_en_cours;
	/// <summary>
	/// Reference height for fall measurements. It is reset to the current y after each landing.
	/// </summary>
	float hauteur_depart;
	bool hauteur_forte;	
	float hauteur_en_cours;	
	bool premiere_hauteur_forte = true;
	bool musique_desert_en_cours = true;
	/// <summary>
	/// Time of the last handled landing. Later landings within Minimum_Temps_Saut of it are
	/// ignored.
	/// </summary>
	float time_dernier_saut;	
	AudioSource audiosource_Shield10;
	AudioSource audiosource_Shield11;
	AudioSource audiosource_Shield12;
	AudioSource audiosource_Shield13;
	AudioSource audiosource_Shield14;
	AudioSource audiosource_Shield15;
	AudioSource audiosource_Shield16;
	AudioSource audiosource_Shield17;
	GameObject dome_size_objet;
	
	/// <summary>
	/// Resolves every cached reference, mostly through GameObject.Find on the configured names. A
	/// name that is not present in the scene leaves a null that fails here or on first use.
	/// </summary>
	public virtual void Awake()
	{
		Script_Roseaux_Fond = ((Roseaux_Fond)Roseaux_Fond_Objet.GetComponent("Roseaux_Fond"));
		gestion_curseur_objet = GameObject.Find(Gestion_Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = ((Curseur_Gestion_1)gestion_curseur_objet.GetComponent("Curseur_Gestion_1"));
		script_GestVisu_Allume_1 = ((GestVisu_Allume_1)GestVisu_Objet.GetComponent("GestVisu_Allume_1"));
		script_GestVisu_Eteind_1 = ((GestVisu_Eteind_1)GestVisu_Objet.GetComponent("GestVisu_Eteind_1"));
		script_Gestion_Niveau_1 = ((Gestion_Niveau_1)Gestion_Niveau_2_Objet.GetComponent("Gestion_Niveau_1"));
		script_bouton_chaine = ((bouton_chaine)Chaine_Sortie_Objet.GetComponent("bouton_chaine"));
		camera_frstpers = ((Camera)Camera_FrstPers_Objet.GetComponent(typeof(Camera)));
		script_camera_frstpers_MouseLook = ((MouseLook)Camera_FrstPers_Objet.GetComponent("MouseLook"));
		script_FirstPerso_MouseLook = ((MouseLook)FirstPerson_Controller_1_Objet.GetComponent("MouseLook"));
		camera_menu_objet = GameObject.Find(Camera_Menu_Objet_Nom);
		camera_menu = ((Camera)camera_menu_objet.GetComponent(typeof(Camera)));
		camera_depart = camera_menu.transform.rotation;
		script_camera_MouseLook_Mic_0 = ((MouseLook_Mic_0)camera_menu_objet.GetComponent("MouseLook_Mic_0"));
		fade_manager_objet = GameObject.Find(Fade_Manager_Objet_Nom);
		script_CrossFade_1 = ((CrossFade_1)fade_manager_objet.GetComponent("CrossFade_1"));
		menu_objet = GameObject.Find(Menu_Objet_Nom);
		script_Menu_1 = ((Menu_1)menu_objet.GetComponent("Menu_1"));
		script_Menu_Return = ((Menu_Return)script_Menu_1.Return_Enter.transform.parent.GetComponent("Menu_Return"));
		// Each flag starts true and is cleared only when the clip is unassigned.
		descente_son_existe = true;
		if (Descente_Son == null) descente_son_existe = false;
		descente_chaine_son_existe = true;
		if (Descente_Chaine_Son == null) descente_chaine_son_existe = false;
		chute_chaine_son_existe = true;
		if (Chute_Chaine_Son == null) chute_chaine_son_existe = false;
		musique_objet = GameObject.Find(Musique_Objet_Nom);
		script_Musique_Menus = ((Musique_Menus)musique_objet.GetComponent("Musique_Menus"));
		script_trou_d_eau_sous_l_eau = ((trou_d_eau_sous_l_eau)gameObject.GetComponentInChildren(typeof(trou_d_eau_sous_l_eau)));
		controller = ((CharacterController)gameObject.GetComponent(typeof(CharacterController)));
		respiration_audiosource = ((AudioSource)Respiration_AudioSource_Objet.GetComponent(typeof(AudioSource)));
		// The breathing source is preloaded with the chain descent clip. Both the panting loop and
		// the descent sound play through this one source.
		respiration_audiosource.clip = Descente_Chaine_Son;
		// The starting height becomes the first reference for fall detection.
		hauteur_depart = transform.localPosition.y;
		descente_lancer_1 = false;
		teste_chute = true;
		valide_son_marche = true;
		premiere_hauteur_forte = true;
		audiosource_Shield10 = ((AudioSource)GameObject.Find(Nom_Shield10_Objet).GetComponent(typeof(AudioSource)));
		audiosource_Shield11 = ((AudioSource)GameObject.Find(Nom_Shield11_Objet).GetComponent(typeof(AudioSource)));
		audiosource_Shield12 = ((AudioSource)GameObject.Find(Nom_Shield12_Objet).GetComponent(typeof(AudioSource)));
		audiosource_Shield13 = ((AudioSource)GameObject.Find(Nom_Shield13_Objet).GetComponent(typeof(AudioSource)));
		audiosource_Shield14 = ((AudioSource)GameObject.Find(Nom_Shield14_Objet).GetComponent(typeof(AudioSource)));
		audiosource_Shield15 = ((AudioSource)GameObject.Find(Nom_Shield15_Objet).GetComponent(typeof(AudioSource)));
		audiosource_Shield16 = ((AudioSource)GameObject.Find(Nom_Shield16_Objet).GetComponent(typeof(AudioSource)));
		audiosource_Shield17 = ((AudioSource)GameObject.Find(Nom_Shield17_Objet).GetComponent(typeof(AudioSource)));
		dome_size_objet = GameObject.Find(Dome_Objet_Nom);
	}
	
	/// <summary>
	/// Runs after every Awake, so the cached components are available. It captures the current look
	/// limits, which Valide_Souris_Perso later restores.
	/// </summary>
	public virtual void Start()
	{
		camera_frstpers_MouseLook_minimumY = script_camera_frstpers_MouseLook.minimumY;
		camera_frstpers_MouseLook_maximumY = script_camera_frstpers_MouseLook.maximumY;
		FirstPerso_MouseLook_minimumX = script_FirstPerso_MouseLook.minimumX;
		FirstPerso_MouseLook_maximumX = script_FirstPerso_MouseLook.maximumX;
		descente_depart_pos = FrstPerson_DescenteChaine_Depart_Objet.transform.localPosition;
		descente_depart_rot = FrstPerson_DescenteChaine_Depart_Objet.transform.localRotation;
		descente_arrivee_pos = FrstPerson_DescenteChaine_Arrivee_Objet.transform.localPosition;
		script_CrossFade_1.Cameras_Toutes_Enabled();
		script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
		if (Porte_Son != null)
		{
			Porte_Son_Objet.audio.clip = Porte_Son;
			Porte_Son_Objet.audio.Play();
		}
		// A saved pose is used only when both position and rotation differ from zero. A fresh
		// game, where both are zero, falls through to the zone 6 defaults.
		if (script_Gestion_Niveau_1.ZD_ENC_LocalPosition != new Vector3(0, 0, 0) && script_Gestion_Niveau_1.ZD_ENC_LocalRotation != new Vector3(0, 0, 0))
		{
			transform.localPosition = script_Gestion_Niveau_1.ZD_ENC_LocalPosition;
			transform.localEulerAngles = script_Gestion_Niveau_1.ZD_ENC_LocalRotation;
			// Example: with the defaults 40 and 20, a saved y of 75 is above 60 and selects the
			// zone 6 names, while a y of 50 sets only the zone 7 "on" name.
			if (transform.localPosition.y > Hauteur_Detection_Sol + Hauteur_ChuteForte)
			{
				script_GestVisu_Eteind_1.Zone_Nom = Zone_6_Nom_Eteind;
				script_GestVisu_Allume_1.Zone_Nom = Zone_6_Nom_Allume;
			}
			else
			{
				script_GestVisu_Allume_1.Zone_Nom = Zone_7_Nom_Allume;
			}
		}
		else
		{
			script_GestVisu_Eteind_1.Zone_Nom = Zone_6_Nom_Eteind;
			script_GestVisu_Allume_1.Zone_Nom = Zone_6_Nom_Allume;
		}
		// The audio listener and the camera are set to the first-person camera after the zone
		// setup.
		script_CrossFade_1.Ecouteur_Actif(camera_frstpers.name);
		script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
		dome_size_objet.transform.localScale = new Vector3(Dome_Size_Valeur,Dome_Size_Valeur,Dome_Size_Valeur);
	}

	public virtual void Update()
	{
		

		
		
//		La direction où l'on regarde
		if ((script_bouton_chaine.Chaine_Sortie == false) && (Validation_Var == false))
		{
		// The angle between the camera's forward vector and the direction to the target decides
		// direction_oK, which the gaze triggers read. For example, with Angle_Max at 60, a target
		// at 45° counts as looked at and one at 70° does not.
		v3FromCamera = A_Pointer_Objet.transform.position - Camera_FrstPers_Objet.transform.position;
		angle = Vector3.Angle(v3FromCamera, Camera_FrstPers_Objet.transform.forward);
			if (angle < Angle_Max)
			direction_oK = true;
			else direction_oK = false;
		}
				
//		Retour menu
		if (retour_menu_encours == false)
		{
			// The retour_menu_encours guard starts the coroutine only once. Restitue_Apres_Menu
			// clears the guard.
			if ((Input.GetKeyDown(KeyCode.Escape))||(Input.GetKeyDown(KeyCode.F2)))
			{
				retour_menu_encours = true;
				StartCoroutine(Retour_Menu());
			}
		}
		// The menu raises this flag when the player comes back. It is consumed here so the restore
		// runs once.
		if (script_Menu_Return.Retour_Menu == true)
		{
			script_Menu_Return.Retour_Menu = false;
			Restitue_Apres_Menu();
		}
				
		// Being underwater overrides every walking sound. It stops the breathing and the run
		// timer, then swaps in the looping underwater clip unless that clip is already the one
		// playing.
		if (script_trou_d_eau_sous_l_eau.Below == true)
		{
			start_course = false;
			respiration_en_cours = false;
			start_course_time = 0;
			respiration_audiosource.Stop();
			if ((audio.isPlaying == true)&&(sous_l_eau_OK == false)) audio.Stop();
			if (audio.isPlaying == false)
			{
				audio.clip = Sous_L_Eau_Son;
				audio.loop = true;
				audio.Play();
			}
			sous_l_eau_OK = true;
			marche_sur_sable_OK = false;
			marche_dans_l_eau_OK = false;
		}
		else
			{
				// Walking sounds are suspended while valide_son_marche is false, which is during
				// the chain descent and the desert music.
				if(valide_son_marche == true)
				{
					vitesse_horizontale = new Vector3(controller.velocity.x, 0, controller.velocity.z);
					// Footsteps need a grounded controller moving at least Vitesse_Min
					// horizontally. Vertical velocity is ignored.
					if ((controller.isGrounded)&&(vitesse_horizontale.magnitude >= Vitesse_Min))
					{
		 				if (marche_dans_l_eau == false)
						{
							if ((audio.isPlaying == true)&&(marche_sur_sable_OK == false)) audio.Stop();
							if (audio.isPlaying == false)
							{
								// The run timer starts only when the sand clip is newly started.
								// Continuous running therefore keeps the original start time.
								start_course_time = Time.time;
								respiration_en_cours = false;
								start_course = true;
								audio.clip = Marche_Sur_Sable_Son;
								audio.loop = true;
								audio.Play();
							}
							// Example: a speed of 15 with Vitesse_Max at 20 gives pitch 0.75, and
							// a speed of 20 gives 1. Speeds above Vitesse_Max raise the pitch
							// above 1.
							audio.pitch = vitesse_horizontale.magnitude / Vitesse_Max;
							sous_l_eau_OK = false;
							marche_sur_sable_OK = true;
							marche_dans_l_eau_OK = false;
						}
						else
						{
			 				if ((audio.isPlaying == true)&&(marche_dans_l_eau_OK == false)) audio.Stop();
							if (audio.isPlaying == false)
							{
								audio.clip = Marche_Dans_Eau_Son;
								audio.loop = true;
								audio.Play();
							}
							audio.pitch = vitesse_horizontale.magnitude / Vitesse_Max;
							sous_l_eau_OK = false;
							marche_sur_sable_OK = false;
							marche_dans_l_eau_OK = true;
						}
					}
					else
					{
						// Once the player stops or leaves the ground, any clip started by this
						// block is stopped once. The flags being cleared keeps this from repeating
						// every frame.
						if ((sous_l_eau_OK == true)||(marche_sur_sable_OK == true)||(marche_dans_l_eau_OK == true))
						{
							audio.Stop();
							audio.loop = false;
							start_course = false;
							respiration_en_cours = false;
							start_course_time = 0;
							respiration_audiosource.Stop();
							sous_l_eau_OK = false;
							marche_sur_sable_OK = false;
							marche_dans_l_eau_OK = false;
						}
					}
				}
				if ((start_course == true)&&(respiration_en_cours == false))
				{
					// Panting starts after Temps_Haletement seconds of continuous running. For
					// example, with the default of 20, a run started at t = 100 starts panting at
					// t = 120.
					if (Time.time - start_course_time >= Temps_Haletement)
					{
						respiration_audiosource.loop = true;
						respiration_audiosource.Play();
						respiration_en_cours = true;
					}
				}	
			}
		
		if (descente_lancer_1 == true)
		{
			// The start time is taken on the first frame of the descent, not when the trigger
			// fires.
			if (premier_passage_descente == true)
			{
				start_time = Time.time;
				premier_passage_descente = false;
			}
			// Lerp clamps its fraction to 1, so the position lands exactly on the arrival point
			// once the elapsed time reaches Temps_Descente. That makes the equality test below
			// become true. With the default of 3 s, the player is halfway after 1.5 s.
			transform.localPosition = Vector3.Lerp(descente_depart_pos, descente_arrivee_pos, (Time.time - start_time)/ Temps_Descente);
			if (transform.localPosition == descente_arrivee_pos)
			{
				descente_lancer_1 = false;
				audio.Stop();
				// The end of the descent counts as a fall, so the next grounded frame plays a
				// landing sound and resets hauteur_depart.
				etait_en_l_air = true;
				teste_chute = true;
				premier_passage_descente = true;
			}
		}

		// Landings are handled only while teste_chute is true and at least Minimum_Temps_Saut
		// after the previous one. This keeps one landing from firing on several frames.
		if ((controller.isGrounded)&&(teste_chute == true)&&(Time.time - time_dernier_saut >= Minimum_Temps_Saut))
		{
			if (etait_en_l_air == true)
			{
				hauteur_en_cours = transform.localPosition.y;
				// Example: leaving the ground at y = 50 and landing at y = 25 gives a drop of 25.
				// That is at least 20, so the landing plays at full volume. A drop of 5 plays at
				// 0.2.
				if (Mathf.Abs(hauteur_depart - hauteur_en_cours) >= Hauteur_ChuteForte)
				{
					audio.volume = 1;
				}
				else
				{
					audio.volume = 0.2f;	
				}
				// hauteur_forte is never cleared. The premiere_hauteur_forte flag limits the
				// desert music to the first landing at or below ground level.
				if (hauteur_en_cours <= Hauteur_Detection_Sol) hauteur_forte = true;
				if ((hauteur_forte == true)&&(premiere_hauteur_forte == true))
				{
					premiere_hauteur_forte = false;
					musique_desert_en_cours = true;
					respiration_en_cours = true;
					// Footsteps stay off while the desert music plays. The check after this block
					// turns them back on when the clip ends.
					valide_son_marche = false;
					audio.loop = false;
					audio.clip = Musique_Desert;
				}
				else
				{
					valide_son_marche = true;
					audio.clip = Chute_Chaine_Son;
					audio.loop = false;
				}
				audio.Play();
				hauteur_depart = transform.localPosition.y;
				time_dernier_saut = Time.time;
			}
			etait_en_l_air = false;
		}
		else if (Mathf.Abs(hauteur_depart - transform.localPosition.y) >= Minimum_Hauteur_Chute) etait_en_l_air = true;
		
		// Any clip ending while this flag is set also clears it. This includes the first frame,
		// because the flag starts true.
		if ((musique_desert_en_cours == true)&&(audio.isPlaying == false))
		{
			valide_son_marche = true;
			respiration_en_cours = false;
			musique_desert_en_cours = false;
		}

	}

	/// <summary>
	/// Branches are tested in field order and each returns. A name that matches several fields is
	/// handled only by the first of them.
	/// </summary>
	public virtual void OnTriggerEnter(Collider detection)
	{
		string nom_collider = detection.gameObject.name;
		if (nom_collider == Nom_Collider1a)
		{
			// The gaze trigger acts only if the player is looking toward the target and the chain
			// is not out. It then switches to the gaze camera and pins the look angles.
			if((direction_oK == true) && (script_bouton_chaine.Chaine_Sortie == false))
			{
				script_CrossFade_1.Camera_A_Utiliser(((Camera)Camera_Regard_Fonte_Objet.GetComponent(typeof(Camera))).name);
				Devalide_Souris_Perso(Regard_AngleX, Regard_AngleY);
				Validation_Var = true;
			}
			return;
		}
		if (nom_collider == Nom_Collider1b)
		{
			if((direction_oK == true) && (script_bouton_chaine.Chaine_Sortie == false))
			{
				script_CrossFade_1.Camera_A_Utiliser(((Camera)Camera_Regard_Fonte_Objet.GetComponent(typeof(Camera))).name);
				Devalide_Souris_Perso(Regard_AngleX, Regard_AngleY);
				Validation_Var = true;
			}
			return;
		}
		if (nom_collider == Nom_Collider2)
		{
			return;
		}
		if (nom_collider == Nom_Collider3)
		{
			// Starts the scripted chain descent. It pins the look, pauses fall checks and
			// footsteps, plays the descent clip once, and arms the lerp in Update.
			Devalide_Souris_Perso(DescenteChaine_AngleX, DescenteChaine_AngleY);
			teste_chute = false;
			valide_son_marche = false;
			audio.Stop();
			chute_chaine_deja_passe = false;
			respiration_audiosource.loop = false;
			if (descente_chaine_son_existe == true) respiration_audiosource.Play();
			premier_passage_descente = true;
			descente_lancer_1 = true;
			return;
		}
		if (nom_collider == Nom_Collider4)
		{
			// The chain-fall trigger acts once per descent. The flag is reset when the descent
			// trigger fires.
			if (chute_chaine_deja_passe == true) return;
			audio.clip = Chute_Chaine_Son;
			audio.Play();
			Valide_Souris_Perso();
			chute_chaine_deja_passe = true;
			// Records this puzzle step in the level state, which Sauvegarde_ZD can store.
			script_Gestion_Niveau_1.ZD_ENC_Enigme[1] = true;
			return;
		}
		if (nom_collider == Nom_Collider5)
		{
			Script_Roseaux_Fond.Roseaux_Fond_Visible = false;
			return;
		}
		if (nom_collider == Nom_Collider6)
		{
			script_GestVisu_Allume_1.Zone_Nom = Zone_6_Nom_Allume;
			return;
		}
		if (nom_collider == Nom_Collider7)
		{
			script_GestVisu_Allume_1.Zone_Nom = Zone_7_Nom_Allume;
			return;
		}
		if (nom_collider == Nom_Collider8)
		{
			Sur_Seuil_Porte = true;
			return;
		}
		if (nom_collider == Nom_Collider9)
		{
			marche_dans_l_eau = true;
			return;
		}
		if (nom_collider == Nom_Collider10)
		{
			audiosource_Shield10.Play();
			return;
		}
		if (nom_collider == Nom_Collider11)
		{
			audiosource_Shield11.Play();
			return;
		}
		if (nom_collider == Nom_Collider12)
		{
			audiosource_Shield12.Play();
			return;
		}
		if (nom_collider == Nom_Collider13)
		{
			audiosource_Shield13.Play();
			return;
		}
		if (nom_collider == Nom_Collider14)
		{
			audiosource_Shield14.Play();
			return;
		}
		if (nom_collider == Nom_Collider15)
		{
			audiosource_Shield15.Play();
			return;
		}
		if (nom_collider == Nom_Collider16)
		{
			audiosource_Shield16.Play();
			return;
		}
		if (nom_collider == Nom_Collider17)
		{
			audiosource_Shield17.Play();
			return;
		}
	}

	public virtual void OnTriggerExit(Collider detection)
	{
		string nom_collider = detection.gameObject.name;
		// Leaving a gaze trigger always restores the first-person camera and look limits, even if
		// entering it changed nothing.
		if (nom_collider == Nom_Collider1a)
		{
			script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
			Valide_Souris_Perso();
			Validation_Var = false;
			return;
		}
		if (nom_collider == Nom_Collider1b)
		{
			script_CrossFade_1.Camera_A_Utiliser(camera_frstpers.name);
			Valide_Souris_Perso();
			Validation_Var = false;
			return;
		}
		if (nom_collider == Nom_Collider2)
		{
			return;
		}
		if (nom_collider == Nom_Collider3)
		{
			return;
		}
		if (nom_collider == Nom_Collider4)
		{
			return;
		}
		if (nom_collider == Nom_Collider5)
		{
			Script_Roseaux_Fond.Roseaux_Fond_Visible = true;
			return;
		}
		if (nom_collider == Nom_Collider6)
		{
			script_GestVisu_Eteind_1.Zone_Nom = Zone_6_Nom_Eteind;
			return;
		}
		if (nom_collider == Nom_Collider7)
		{
			return;
		}
		if (nom_collider == Nom_Collider8)
		{
			Sur_Seuil_Porte = false;
			return;
		}
		if (nom_collider == Nom_Collider9)
		{
			marche_dans_l_eau = false;
			return;
		}
		if (nom_collider == Nom_Collider10)
		{
			audiosource_Shield10.Stop();
			return;
		}
		if (nom_collider == Nom_Collider11)
		{
			audiosource_Shield11.Stop();
			return;
		}
		if (nom_collider == Nom_Collider12)
		{
			audiosource_Shield12.Stop();
			return;
		}
		if (nom_collider == Nom_Collider13)
		{
			audiosource_Shield13.Stop();
			return;
		}
		if (nom_collider == Nom_Collider14)
		{
			audiosource_Shield14.Stop();
			return;
		}
		if (nom_collider == Nom_Collider15)
		{
			audiosource_Shield15.Stop();
			return;
		}
		if (nom_collider == Nom_Collider16)
		{
			audiosource_Shield16.Stop();
			return;
		}
		if (nom_collider == Nom_Collider17)
		{
			audiosource_Shield17.Stop();
			return;
		}
	}

	/// <summary>
	/// Restores the look limits captured in Start. Calling it before Start would write zeros.
	/// </summary>
	public virtual void Valide_Souris_Perso()
	{
		script_camera_frstpers_MouseLook.minimumY = camera_frstpers_MouseLook_minimumY;
		script_camera_frstpers_MouseLook.maximumY = camera_frstpers_MouseLook_maximumY;
		script_FirstPerso_MouseLook.minimumX = FirstPerso_MouseLook_minimumX;
		script_FirstPerso_MouseLook.maximumX = FirstPerso_MouseLook_maximumX;
	}

	/// <summary>
	/// Setting each minimum equal to its maximum pins the look at that angle, so mouse input can no
	/// longer turn the view.
	/// </summary>
	public virtual void Devalide_Souris_Perso(float angleX, float angleY)
	{
		script_camera_frstpers_MouseLook.minimumY = angleY;
		script_camera_frstpers_MouseLook.maximumY = angleY;
		script_FirstPerso_MouseLook.minimumX = angleX;
		script_FirstPerso_MouseLook.maximumX = angleX;
	}

	/// <summary>
	/// Saves the player's pose and the level state, crossfades from the first-person camera to the
	/// menu camera, and then shows the menu.
	/// </summary>
	public virtual IEnumerator Retour_Menu()
	{
		script_Gestion_Niveau_1.ZD_ENC_LocalPosition = FirstPerson_Controller_1_Objet.transform.localPosition;
		// Below the ground-detection height, the saved y is raised by Hauteur_ChuteForte. For
		// example, with the defaults, a y of 30 is stored as 50.
		if (transform.localPosition.y <= Hauteur_Detection_Sol) script_Gestion_Niveau_1.ZD_ENC_LocalPosition.y = script_Gestion_Niveau_1.ZD_ENC_LocalPosition.y + Hauteur_ChuteForte;
		script_Gestion_Niveau_1.ZD_ENC_LocalRotation = FirstPerson_Controller_1_Objet.transform.eulerAngles;
		script_Gestion_Niveau_1.Sauvegarde_ZD(camera_frstpers.name);
		Validation_Var = true;
		fade_inprogress = true;
		// LancerFade is cleared before the cameras are assigned and set again afterward, so the
		// fade starts with the new pair.
		script_CrossFade_1.LancerFade = false;
		script_CrossFade_1.camera1 = camera_frstpers;
		script_CrossFade_1.camera2 = camera_menu;
		script_CrossFade_1.LancerFade = true;
		while (fade_inprogress == true)
		{
			// Yielding before reading InProgress gives the crossfade one frame to start. Otherwise
			// the loop could exit on a flag that is not yet set.
			yield return null;
			fade_inprogress = script_CrossFade_1.InProgress;
		}
		script_CrossFade_1.Ecouteur_Actif(camera_menu.name);
		script_Musique_Menus.Pas_Musique_Fond_Boucle = false;
		script_Menu_1.Affichage_Menu();
		camera_menu.transform.rotation = camera_depart;
		// The menu camera's mouse look is turned off, and its rotation is reset to the orientation
		// captured in Awake.
		script_camera_MouseLook_Mic_0.enabled = false;
	}

	/// <summary>
	/// Re-enables Escape/F2 and lets Update track the gaze direction again.
	/// </summary>
	public virtual void Restitue_Apres_Menu()
	{
		retour_menu_encours = false;
		Validation_Var = false;
	}

	public virtual void OnControllerColliderHit(ControllerColliderHit Hit)
	{
		// Pushes objects with the Choc_Tag tag along the player's facing, with force Choc_Force,
		// on each controller contact.
		if (Hit.gameObject.tag == Choc_Tag) Hit.rigidbody.AddForce(transform.forward * Choc_Force);
	}
	public virtual void Main()
	{
	}
}
