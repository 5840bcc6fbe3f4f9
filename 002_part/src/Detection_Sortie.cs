/*
 * Waits for the door-detection object to enter this trigger while its orientation script is in
 * exit mode. It then hides the telescope views, shows a black screen and a transparent logo, and
 * cross-fades from the first-person camera to the zero camera. Awake looks up each scene object by
 * name once, so those names must match live objects. The trigger coroutine checks the cross-fade
 * every frame until it ends. It then raises the storm sound, stores the exit mode and hands the
 * next level name to the loader, whose flag starts the load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Detection_Sortie : MonoBehaviour
{
	public GameObject Detection_Porte_Objet;
	public string NiveauSuivant = "Niveau_2";

	public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0"; // pour lancer le fade out
	public string Charger_Niveau_1_Objet_Nom = "_o_Charger_Niveaux_0"; // pour charger le nouveau niveau
	public GameObject Frst_Person_Camera_Objet;
	public string Camera_Zero_Objet_Nom = "camera_zero";
	public string Cam0_Ecran_Noir_Objet_Nom = "Ecran_Noir_Fade";
	public string Cam0_Ecran_Logo_Objet_Nom = "Ecran_Logo_Fade";
	public string Telescope_Vue_Objet_Nom = "telescope_vue";
	public string Telescope_Vue_Astronaute_Objet_Nom = "telescope_vue_astronaute";
	public string Dust_Storm_Sound_Nom = "Dust Storm Sound";
	
	public Transform Gestion_Niveau_1_Objet; 
	public bool Debug_SOR;
	
	private Detection_Orientation_Perso script_Detection_Orientation_Perso;
	/// <summary>
	/// Holds the door object's name after Awake. Colliders are matched by name, not by reference,
	/// so any object with that name counts.
	/// </summary>
	private string nom_detection_porte_objet = "xxx";

	private Gestion_Niveau_1 script_Gestion_Niveau_1;
	
	private Fondu_Alpha_4 script_Fondu_Alpha_4;
	private CrossFade_1 script_CrossFade_1;
	private Charger_Niveau_1 script_Charger_Niveau_1;
	
	private GameObject camera_zero_objet;
	private Camera camera_zero;
	private GameObject cam0_ecran_noir_objet;
	private GameObject cam0_ecran_logo_objet;
	private GameObject telescope_vue_objet;
	private GameObject telescope_vue_astronaute_objet;
	
	private GameObject charger_niveau_objet;
	private GameObject fade_manager_objet;
	private bool fade_inprogress;
	private Camera frst_person_camera;
	
	private AudioSource audiosource_Dust_Storm_Sound;

	public virtual void Awake ()
	{
		nom_detection_porte_objet = Detection_Porte_Objet.gameObject.name;
		script_Detection_Orientation_Perso = (Detection_Orientation_Perso)Detection_Porte_Objet.GetComponent(typeof(Detection_Orientation_Perso));
		
		script_Gestion_Niveau_1 = (Gestion_Niveau_1)Gestion_Niveau_1_Objet.GetComponent(typeof(Gestion_Niveau_1));
		
		
		// GameObject.Find returns null for a missing or inactive object, and the GetComponent call
		// after it would then throw.
		fade_manager_objet = GameObject.Find(Fade_Manager_Objet_Nom);
		
		script_CrossFade_1 = (CrossFade_1)fade_manager_objet.GetComponent(typeof(CrossFade_1)); // composant
		
		charger_niveau_objet = GameObject.Find(Charger_Niveau_1_Objet_Nom);
		
		script_Charger_Niveau_1 = (Charger_Niveau_1)charger_niveau_objet.GetComponent(typeof(Charger_Niveau_1));
		audiosource_Dust_Storm_Sound = (AudioSource)GameObject.Find(Dust_Storm_Sound_Nom).GetComponent(typeof(AudioSource)); // musique tempete de sable
		
		
		frst_person_camera = (Camera)Frst_Person_Camera_Objet.GetComponent(typeof(Camera));
		
		camera_zero_objet = GameObject.Find(Camera_Zero_Objet_Nom);
		camera_zero = (Camera)camera_zero_objet.GetComponent(typeof(Camera));
		
		cam0_ecran_noir_objet = GameObject.Find(Cam0_Ecran_Noir_Objet_Nom);
		
		
		cam0_ecran_logo_objet = GameObject.Find(Cam0_Ecran_Logo_Objet_Nom);
		
		telescope_vue_objet = GameObject.Find(Telescope_Vue_Objet_Nom);
		telescope_vue_astronaute_objet = GameObject.Find(Telescope_Vue_Astronaute_Objet_Nom);
		
				
		script_Fondu_Alpha_4 = (Fondu_Alpha_4)cam0_ecran_logo_objet.GetComponent(typeof(Fondu_Alpha_4)); // composant 
		

	}

	
	
	
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, which lets the method wait
	/// across frames for the fade.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider detection)
	{
		string nom_objet = detection.gameObject.name;
		
		if (nom_objet == nom_detection_porte_objet)
		{
			// Only an exit-mode orientation script starts the sequence. Clearing
			// Tester_Orientation stops orientation testing during the fade.
			if(script_Detection_Orientation_Perso.SORTIE == true) // on l'organise en sortie
			{
				script_Detection_Orientation_Perso.Tester_Orientation = false;
				telescope_vue_objet.renderer.enabled = false;
				telescope_vue_astronaute_objet.renderer.enabled = false;					
				cam0_ecran_noir_objet.renderer.enabled = true;
				
				float alpha_new1;
				alpha_new1 = 0;
				Color aaa = new Color();
				// Only alpha is set to 0 and the material's RGB is kept, so the logo is fully
				// transparent when its renderer comes on.
				Color aaa1 = cam0_ecran_logo_objet.renderer.material.color;
				aaa1.a = alpha_new1 ;
				aaa = aaa1;
				cam0_ecran_logo_objet.renderer.material.color = aaa;
				cam0_ecran_logo_objet.renderer.enabled = true;			
				
				// ------------ on fait le fade-out de musique et d'image -------------------------
				fade_inprogress = true;
				// Lowering the flag, assigning the cameras and then raising it means the
				// cross-fade starts with the new camera pair already in place.
				script_CrossFade_1.LancerFade = false;
				script_CrossFade_1.camera1 = frst_person_camera;
				script_CrossFade_1.camera2 = camera_zero;				
				script_CrossFade_1.LancerFade = true;

				// fade_inprogress was set true before InProgress is read. The loop therefore waits
				// at least one frame, and a false left from before the start cannot end the wait
				// early.
				while (fade_inprogress == true)
				{
					yield return null; // attend la frame suivante
					fade_inprogress = script_CrossFade_1.InProgress;
				}
				script_CrossFade_1.Ecouteur_Actif(camera_zero.name);
				
				audiosource_Dust_Storm_Sound.audio.volume = 1;
				
				// Debug_SOR forces the stored mode to SOR; otherwise ENT is written.
				if(Debug_SOR == true) ZDatabase.instance.WriteEnc("ZD_MODE", "SOR");
				else ZDatabase.instance.WriteEnc("ZD_MODE", "ENT");
				
				// The level name and bar flag are set before Lancer_ChargerNiveau, the field that
				// starts the load.
				script_Charger_Niveau_1.Niveau_A_Atteindre = NiveauSuivant;
				script_Charger_Niveau_1.Affichage_Barre = false;
				script_Charger_Niveau_1.Lancer_ChargerNiveau = true;
			}
		}
		
	}
	
}
