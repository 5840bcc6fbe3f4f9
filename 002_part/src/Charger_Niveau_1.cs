/*
 * Drives a multi-step scene transition and its progress bar. Setting Lancer_ChargerNiveau makes
 * Update start the Charge_Niveaux coroutine. That coroutine first destroys the objects tagged for
 * the levels being left. It then requests scenes one at a time by raising niveau_charger, so that
 * Update calls Application.LoadLevel, and waits until OnLevelWasLoaded reports the requested
 * index. After each step it widens the bar through Init_Barre, and OnGUI draws the background, the
 * bar and the corner labels while the bar is active. Awake and Init_Screen place everything inside
 * a centered area with the TailleRef_X:TailleRef_Y aspect ratio, and Retour_Derniere_Camera
 * separately drives the CrossFade_1 component back to the default camera.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Charger_Niveau_1 : MonoBehaviour {
public bool Lancer_ChargerNiveau;
 public string Niveau_A_Atteindre = "Niveau_X";
 public string CrossFade_Objet_Nom = "_o_Fade_Manager_0";
 public string Camera_Defaut_Retour_Nom = "Camera 1rstPers";
 public string Dust_Storm_Sound_Nom = "Dust Storm Sound";
 public string Lumiere_Appoint_Nom = "_a_lumiere appoint_0";
 public string Soleil_Nom = "_a_Soleil_0";
 public string Dome_Objet_Nom = "dome_exterieur";
 public bool  Affichage_Barre  = false;
 public int TailleRef_X = 1280;
 public int TailleRef_Y = 854;
 public float Pos_EcranCoeff_X = 5.9f;
 public float Pos_EcranCoeff_Y = 1.2f;
 public float Fond_LargeurCoeff = 1.5f;
 public float Fond_HauteurCoeff = 33.0f;
 public float Barre_Decalage_X = 341.0f;
 public float Barre_HauteurCoeff = 44;
 public GUIStyle Fond_Style;
 public GUIStyle Barre_Style;
 public GUIStyle Caractere_Style;
 public Texture2D  Fond_Moitie_Texture;
 /// <summary>
 /// Scene build index offset: level i maps to scene 2*i + Index_Niveau_0, or one less for the final
 /// level requested.
 /// </summary>
 public int Index_Niveau_0 = 14;
 /// <summary>
 /// Set to false only at the very end of Charge_Niveaux, so it stays true when the coroutine exits
 /// early for Niveau_0.
 /// </summary>
 public bool ChargerNiveau_PAS_Fin = true;
private string niveau_encours_recupere = "xxx";
 private string niveau_encours = "xxx";
private int int_i;
 private int int_nb_barres_encours = 0;
 private int int_niveau_encours = 0;
 private int int_niveau_a_atteindre = 0;
private int int_index_n_encours = 0;
 private int int_index_n_a_atteindre = 0;
 public bool Debug_On = false;
 private int int_index_n_dernier_charge = 0;
 private int int_nb_destroy = 0;
 private int int_nb_load = 0;
 private int int_nb_barres = 0;
 private float hauteur_base;
 private float largeur_base;
 private float decalage_Y;
 private float decalage_X;
 private float base_aspect_ratio;
 private float barre_coeff_size_x;
 private float barre_defilement_x;
 private float barre_defilement_y;
 private float barre_defilement_size_x;
 private float barre_defilement_size_y;
 private int fond_defilement_x;
 private int fond_defilement_y;
 private int fond_defilement_size_x;
 private int fond_defilement_size_y;
 private GameObject[] A_Effacer_Objets;
 private GameObject A_Effacer_Objet;
 private int niveau_en_charge = 0;
 private bool niveau_charger = false;
 private bool niveau_a_ete_charge = false;
 private bool lancer_afficher_barre = false;
 private int int_niveau_bas = 0;
 private int int_niveau_haut = 0;
 private bool bol_destroy = false;
 private bool bol_load = false;
 private GameObject crossfade_objet;
 private bool fade_inprogress = false;
 private CrossFade_1 script_CrossFade_1;
 private Camera camera_temp;
 private int index_screen = 0;
 private bool windowed = false;
 private AudioSource audiosource_Dust_Storm_Sound;
 private Light light_Lumiere_Appoint;
 private Light light_Soleil;
 private float intensite_Lumiere_Appoint = 0.0f;
 private float intensite_Soleil = 0.0f;
 private GameObject dome_size_objet;
 private Vector3 dome_size_original;
/// <summary>
/// Zero coefficients are replaced by 1 because they are divisors below. The layout is computed from
/// the stored resolution entry rather than from the current window size.
/// </summary>
public virtual void Awake () {
        if(Pos_EcranCoeff_X == 0) {
			Pos_EcranCoeff_X = 1.0f;
		}
		if(Pos_EcranCoeff_Y == 0) {
			Pos_EcranCoeff_Y = 1.0f;
		}
		if(Fond_HauteurCoeff == 0) {
			Fond_HauteurCoeff = 1.0f;
		}
		if(Fond_LargeurCoeff == 0) {
			Fond_LargeurCoeff = 1.0f;
		}
		base_aspect_ratio = ((float)TailleRef_X + 0) / TailleRef_Y;
		// A stored index beyond the available resolutions selects the last one.
		index_screen = Mathf.Min(MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SET_ScreenIndex", 0), Screen.resolutions.Length - 1);
		windowed = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_SET_ScreenWindowed", true);
		
		Screen.SetResolution(Screen.resolutions[index_screen].width, Screen.resolutions[index_screen].height, !windowed);
		
		hauteur_base = Screen.resolutions[index_screen].height;
		largeur_base = (hauteur_base + 0) * base_aspect_ratio;
		decalage_Y = 0;
		decalage_X = (Screen.resolutions[index_screen].width - largeur_base)/2;
		
		fond_defilement_x = (int)((largeur_base + 0) / Pos_EcranCoeff_X + decalage_X);
		fond_defilement_y = (int)((hauteur_base + 0) / Pos_EcranCoeff_Y + decalage_Y);		
		
		fond_defilement_size_x = (int)((largeur_base + 0) / Fond_LargeurCoeff);
		fond_defilement_size_y = (int)((hauteur_base + 0) / Fond_HauteurCoeff);
		
		/* Calculs pour la barre */
		barre_defilement_size_y = ((hauteur_base + 0) / Barre_HauteurCoeff);	
		barre_defilement_x = fond_defilement_x + (largeur_base + 0) / Barre_Decalage_X;
		barre_defilement_y = fond_defilement_y + (fond_defilement_size_y - barre_defilement_size_y) / 2;
		
		/* Recuperation du game object du crossfade, puis du script du crossfade */
		crossfade_objet = GameObject.Find(CrossFade_Objet_Nom);
		// Each lookup here needs its named object to be active at Awake; GameObject.Find returns
		// null otherwise and the GetComponent call then throws.
		script_CrossFade_1 = crossfade_objet.GetComponent<CrossFade_1>();
		
		/* Son tempete de sable */
		audiosource_Dust_Storm_Sound = GameObject.Find(Dust_Storm_Sound_Nom).GetComponent<AudioSource>();
		
		/* Lumiere associe a un flash du niveau 11 */
		light_Lumiere_Appoint = GameObject.Find(Lumiere_Appoint_Nom).GetComponent<Light>();
		/* Intensite Soleil */
		light_Soleil = GameObject.Find(Soleil_Nom).GetComponent<Light>();
		/* Dome exterieur */
		dome_size_objet = GameObject.Find(Dome_Objet_Nom);
	
}
 
/// <summary>
/// Captures the scene's starting light intensities and dome scale so Charge_Niveaux can restore
/// them before each transition; it relies on the lookups done in Awake.
/// </summary>
public virtual void Start () {
        /* Intensite de la lumiere appoint */
		intensite_Lumiere_Appoint = light_Lumiere_Appoint.intensity;
		/* Intensite du soleil */
		intensite_Soleil = light_Soleil.intensity;
		/* Taille du dome initial */
		dome_size_original = dome_size_objet.transform.localScale;
		
		Init_Screen();	
}
 
/// <summary>
/// Destroys and then loads levels to go from the level stored under ZD_Niveau_EnCours to
/// Niveau_A_Atteindre. Both names must be "Niveau_" followed by a number, because Substring(7)
/// keeps only what follows those seven characters and int.Parse throws on anything else.
/// </summary>
public virtual IEnumerator  Charge_Niveaux () {
        Init_Screen();
		
		// Reaching Niveau_0 does nothing beyond the layout refresh above.
		if(Niveau_A_Atteindre == "Niveau_0") {
			yield break;
		}
		
		/* remise en route du son */
		audiosource_Dust_Storm_Sound.audio.volume = 1.0f;
		/* Retour de l'intensité à celle de base */
		light_Lumiere_Appoint.intensity = intensite_Lumiere_Appoint;
		light_Soleil.intensity = intensite_Soleil;
		/* Retour de la taille du dome à l'origine */
		dome_size_objet.transform.localScale = dome_size_original;
		
		
		niveau_encours_recupere = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_Niveau_EnCours");
		niveau_encours = niveau_encours_recupere;
		int_niveau_encours = int.Parse(niveau_encours.Substring(7));
		int_niveau_a_atteindre = int.Parse(Niveau_A_Atteindre.Substring(7));
		
		int_nb_destroy = 0;
		// Example: going from current 5 to target 3 destroys levels 3 to 5 (3 steps) and loads one
		// level, giving 4 bars; going from 3 to 5 destroys none and loads levels 4 and 5, giving 2
		// bars.
		if(int_niveau_a_atteindre <= int_niveau_encours) {
			int_nb_destroy = int_niveau_encours - int_niveau_a_atteindre + 1;
		}
		
		int_nb_load = 1;
		if(int_niveau_encours < int_niveau_a_atteindre) {
			int_nb_load = int_niveau_a_atteindre - int_niveau_encours;
		}
		
		int_nb_barres = int_nb_destroy + int_nb_load;
		
		/* Stretch de la barre */
		barre_coeff_size_x = int_nb_barres * Fond_LargeurCoeff + 0.015f;
		Init_Barre(barre_coeff_size_x);
		int_nb_barres_encours = 0;
		bol_destroy = false;
		if(int_niveau_a_atteindre <= int_niveau_encours) {
			for(int_i = int_niveau_a_atteindre; int_i <= int_niveau_encours; int_i++) {
				A_Effacer_Objets = GameObject.FindGameObjectsWithTag(("Niveau_" + int_i));
				for(int index_objet = 0; index_objet < A_Effacer_Objets.Length; index_objet++) {
					Destroy(A_Effacer_Objets[index_objet]);
					bol_destroy = true;
				}
				int_nb_barres_encours++;
				/* Stretch de la barre */
				barre_coeff_size_x = ((float)int_nb_barres / int_nb_barres_encours) * Fond_LargeurCoeff + 0.02f;
				Init_Barre(barre_coeff_size_x);
			}
		}
		// When moving down or staying on the same level, only the target level is loaded again,
		// after its tagged objects were destroyed above.
		if(int_niveau_encours < int_niveau_a_atteindre) {
			int_niveau_bas = int_niveau_encours + 1;
			int_niveau_haut = int_niveau_a_atteindre;
		}else{
			int_niveau_bas = int_niveau_a_atteindre;
			int_niveau_haut = int_niveau_a_atteindre;
		}
		bol_load = false;
		for(int_i = int_niveau_bas; int_i <= int_niveau_haut; int_i++) {
			/* Correction car si le niveau demande est plus petit que l'actuel on detruit et charge de suite le niveau inférieur */
			if(int_i == int_niveau_haut) {
				// Example with Index_Niveau_0 = 14, going from 3 to 5: level 4 loads scene 22,
				// then level 5, being last, loads scene 23.
				niveau_en_charge = (2 * int_i + Index_Niveau_0 - 1);
			}else{
				niveau_en_charge = (2 * int_i + Index_Niveau_0);
			}
			niveau_a_ete_charge = false;
			// The load itself happens in Update on a later frame. This loop polls every frame
			// until OnLevelWasLoaded sees the matching build index, so a scene that never loads
			// keeps the coroutine waiting.
			niveau_charger = true;
			bol_load = true;
			while(niveau_a_ete_charge == false) {
				yield return null;
			}
			int_nb_barres_encours++;
			
			/* Stretch de la barre */
			barre_coeff_size_x = ((float)int_nb_barres / int_nb_barres_encours) * Fond_LargeurCoeff + 0.015f;
			Init_Barre(barre_coeff_size_x);
		}
		lancer_afficher_barre	= false;
		ChargerNiveau_PAS_Fin	= false;
}
 
/// <summary>
/// Treats a coefficient of 0 as 1 so the division cannot be by zero, and turns the bar display on;
/// it stays on until Charge_Niveaux ends.
/// </summary>
public virtual void  Init_Barre ( float barre_largeurcoeff  ){
        if(barre_largeurcoeff == 0) {
			barre_largeurcoeff = 1.0f;
		}
		barre_defilement_size_x = (largeur_base + 0) / barre_largeurcoeff;
		lancer_afficher_barre = true;
	
}
 
/// <summary>
/// Draws only while a transition is running and Affichage_Barre is set. Positions come from the
/// last Awake or Init_Screen computation, so a window resize is picked up only at the next
/// Init_Screen call.
/// </summary>
public virtual void  OnGUI (){
        if((lancer_afficher_barre == true && Affichage_Barre == true)) {
			GUI.Box(new Rect(fond_defilement_x, fond_defilement_y, fond_defilement_size_x, fond_defilement_size_y), " ", Fond_Style);
			GUI.Box(new Rect(barre_defilement_x, barre_defilement_y, barre_defilement_size_x, barre_defilement_size_y), " ", Barre_Style);
			/* Angles haut gauche, haut droite, bas gauche et bas droite */
			GUI.Box(new Rect(0, 0, 150, 50), (int_niveau_a_atteindre + " Djemter " + int_niveau_a_atteindre), Caractere_Style);
			GUI.Box(new Rect(Screen.width - 150, 0, 150, 50), (int_niveau_a_atteindre + " Djemter " + int_niveau_a_atteindre), Caractere_Style);
			GUI.Box(new Rect(0, Screen.height - 50, 150, 50), (int_niveau_a_atteindre + " Djemter " + int_niveau_a_atteindre), Caractere_Style);
			GUI.Box(new Rect(Screen.width - 150, Screen.height - 50, 150, 50), (int_niveau_a_atteindre + " Djemter " + int_niveau_a_atteindre), Caractere_Style);
			/* Cote gauche, droit, haut et bas */
			GUI.Box(new Rect(0, 25, 150, 25), Fond_Moitie_Texture);
			GUI.Box(new Rect(Screen.width - 150, 25, 150, 25), Fond_Moitie_Texture);
			GUI.Box(new Rect(0, Screen.height - 25, 150, 25), Fond_Moitie_Texture);
			GUI.Box(new Rect(Screen.width - 150, Screen.height - 25, 150, 25), Fond_Moitie_Texture);
		}
	
}
 
public virtual void  Update (){
        // The flag is reset before starting so each trigger starts exactly one coroutine.
        if(Lancer_ChargerNiveau == true) {
			Lancer_ChargerNiveau = false;
			StartCoroutine(Charge_Niveaux());
		}

		// Load requests from Charge_Niveaux are carried out here, one load per raised flag.
		if(niveau_charger == true) {
			niveau_charger = false;
			Application.LoadLevel(niveau_en_charge);
		}
	
}
 
/// <summary>
/// Only the index requested by Charge_Niveaux releases its wait, but every load is recorded in
/// int_index_n_dernier_charge.
/// </summary>
public virtual void  OnLevelWasLoaded ( int level  ){
        if(level == niveau_en_charge) {
			niveau_a_ete_charge = true;			
		}
		int_index_n_dernier_charge = level;
	
}
 
/// <summary>
/// Makes the camera currently in camera2 the new camera1 and the object named
/// Camera_Defaut_Retour_Nom the new camera2, then restarts the fade. Once CrossFade_1.InProgress
/// clears, it enables all cameras and moves the listener to the default camera.
/// </summary>
public virtual IEnumerator  Retour_Derniere_Camera (){
        fade_inprogress = true;
		script_CrossFade_1.LancerFade = false;
		/* le fade pour retourner à la camera par defaut */
		/* echange des camera 1 et 2 dans le cas du crossfade */
		camera_temp = script_CrossFade_1.camera1;
		script_CrossFade_1.camera1 = script_CrossFade_1.camera2;
		camera_temp = GameObject.Find(Camera_Defaut_Retour_Nom).GetComponent<Camera>();
		script_CrossFade_1.camera2 = camera_temp;
		script_CrossFade_1.LancerFade = true;
		
		// InProgress is first read only after one frame has passed, which gives the fade a frame
		// to start.
		while(fade_inprogress == true) {
			yield return null;
			fade_inprogress = script_CrossFade_1.InProgress;
		}
		script_CrossFade_1.Cameras_Toutes_Enabled();
		script_CrossFade_1.Ecouteur_Actif(camera_temp.name);
		
}
 
/// <summary>
/// Same layout as Awake, but measured from the current Screen.height and Screen.width. Example at
/// 1920x1080: usable width 1080*1280/854 ≈ 1618.7, side margin ≈ 150.6, background at x 424
/// (truncated from 424.99) and y 900 with size 1079x32; the bar is ≈ 24.5 high at x ≈ 428.7 and y ≈
/// 903.7.
/// </summary>
public virtual void Init_Screen () {
        if(Pos_EcranCoeff_X == 0) {
			Pos_EcranCoeff_X = 1.0f;
		}
		if(Pos_EcranCoeff_Y == 0) {
			Pos_EcranCoeff_Y = 1.0f;
		}
		if(Fond_HauteurCoeff == 0) {
			Fond_HauteurCoeff = 1.0f;
		}
		if(Fond_LargeurCoeff == 0) {
			Fond_LargeurCoeff = 1.0f;
		}
		base_aspect_ratio = ((float)TailleRef_X + 0) / TailleRef_Y;
		hauteur_base = Screen.height;
		largeur_base = (hauteur_base + 0) * base_aspect_ratio;
		decalage_Y = 0;
		decalage_X = (Screen.width - largeur_base)/2;
		
		fond_defilement_x = (int)((largeur_base + 0) / Pos_EcranCoeff_X + decalage_X);
		fond_defilement_y = (int)((hauteur_base + 0) / Pos_EcranCoeff_Y + decalage_Y);		
		fond_defilement_size_x = (int)((largeur_base + 0) / Fond_LargeurCoeff);
		fond_defilement_size_y = (int)((hauteur_base + 0) / Fond_HauteurCoeff);
		
		/* Calculs pour la barre */
		barre_defilement_size_y = ((hauteur_base + 0) / Barre_HauteurCoeff);	
		barre_defilement_x = fond_defilement_x + (largeur_base + 0) / Barre_Decalage_X;
		// Centers the bar vertically inside the background box.
		barre_defilement_y = fond_defilement_y + (fond_defilement_size_y - barre_defilement_size_y) / 2;
	
}
 
public virtual void Main () {}
}
