/*
 * Draws a loading bar, made of a background box and an inner bar, with IMGUI and drives the move
 * to the next scene. Awake lays out both boxes once. It uses a frame that keeps the
 * TailleRef_X:TailleRef_Y proportions at full screen height and centres that frame horizontally.
 * It also looks up the fade manager and the music object by name. While Lancer_Barre is set,
 * Update loads Nom_Scene_Suivante once the level counts as loaded. If Lancer_FadeOut_Musique is
 * set, Update first starts a music fade-out through CrossFade_1 and holds the load until that
 * script's PAS_FIN_FadeOut flag, copied back each frame, turns false.
 */
using UnityEngine;
using System;

// /////////////////////////////////////////////
[Serializable()]
public class Barre_Defilante_1 : MonoBehaviour
{

	public bool Lancer_Barre;
	public  int Numero_Niveau;
	public string Nom_Scene_Suivante = "xxx";
	public int TailleRef_X = 1280;
	public int TailleRef_Y = 854;
	public float Pos_EcranCoeff_X = 6f;
	public float Pos_EcranCoeff_Y = 1.3f;
	public float Fond_LargeurCoeff = 1.5f;
	public float Fond_HauteurCoeff = 33f;
	public float Barre_Decalage_X = 341;
	public float Barre_LargeurCoeff = 20f;
	public float Barre_HauteurCoeff = 44f;
	public GUIStyle Fond_Style;
	public GUIStyle Barre_Style;

	private int barre_defilement_x;
	private int barre_defilement_y;
	private int barre_defilement_size_x;
	private int barre_defilement_size_y;
	private int fond_defilement_x;
	private int fond_defilement_y;
	private int fond_defilement_size_x;
	private int fond_defilement_size_y;
	private bool niveau_charge;
	private bool barre_affichee;
	
	public string Musique_Objet_Nom = "camera_accueil";
	public string Fade_Manager_Objet_Nom = "_o_Fade_Manager_0";
	public int Musique_FadeOut_S = 2;
	public bool Lancer_FadeOut_Musique;
	private GameObject fade_manager_objet;
	private CrossFade_1 script_CrossFade_1;
	private GameObject musique_objet;
	private bool fade_lance;
	public bool Lance_PAS_Scene_Suivante; // pour désactiver QUE APRES test ...
	private bool PAS_fin_fade = true;
	// cf script Crossfade_1, pour attendre la fin
	public bool Debug_On;
	
	private float base_aspect_ratio;
	private float screen_aspect_ratio;
	private float hauteur_base;
	private float largeur_base;
	private float decalage_X;
	private float decalage_Y;
	
	// Use this for initialization
	public void Awake ()
	{
		// A zero coefficient becomes 1 because each of these is used as a divisor in the layout
		// below.
		if (Pos_EcranCoeff_X == 0)
		{
			Pos_EcranCoeff_X = 1.0f;
		}
		if (Pos_EcranCoeff_Y == 0)
		{
			Pos_EcranCoeff_Y = 1.0f;
		}
		if (Fond_HauteurCoeff == 0)
		{
			Fond_HauteurCoeff = 1.0f;
		}
		if (Fond_LargeurCoeff == 0)
		{
			Fond_LargeurCoeff = 1.0f;
		}
		if (Barre_LargeurCoeff == 0)
		{
			Barre_LargeurCoeff = 1.0f;
		}

		// Example at 1920x1080: the ratio 1280/854 ≈ 1.499 makes the frame 1080 × 1.499 ≈ 1618.7
		// wide, offset by (1920 − 1618.7)/2 ≈ 150.6, so the background lands at x = 1618.7/6 +
		// 150.6 ≈ 420 and y = 1080/1.3 ≈ 830, with size 1079 × 32.
		base_aspect_ratio = ((float)TailleRef_X+0) / TailleRef_Y; 
		hauteur_base = Screen.height;
		largeur_base =	 (hauteur_base + 0) * base_aspect_ratio;
		decalage_Y = 0;
		decalage_X = (Screen.width - largeur_base) / 2;
		
		
		fond_defilement_x = (int) (((largeur_base + 0)/Pos_EcranCoeff_X ) + decalage_X);
		fond_defilement_y = (int) (((hauteur_base + 0)/Pos_EcranCoeff_Y )+ decalage_Y);
		fond_defilement_size_x = (int) ((largeur_base + 0)/Fond_LargeurCoeff);
		fond_defilement_size_y = (int)((hauteur_base + 0)/Fond_HauteurCoeff);
		
		barre_defilement_size_x = (int)((largeur_base + 0)/Barre_LargeurCoeff);
		barre_defilement_size_y = (int)((hauteur_base + 0)/Barre_HauteurCoeff);
	// pour ne pas sortir du 'fond' :
		barre_defilement_x = (int)(fond_defilement_x + ((largeur_base + 0)/Barre_Decalage_X)); // ok
		// The bar is centred vertically inside the background: with the example's heights 32 and
		// 1080/44 ≈ 24, y = 830 + (32 − 24)/2 = 834, and x = 420 + 1618.7/341 ≈ 424.
		barre_defilement_y = fond_defilement_y + ((fond_defilement_size_y - barre_defilement_size_y) / 2); // ok
		// Fin pour ne pas sortir du 'fond'
		if (Numero_Niveau == 0)
		{
			// With Numero_Niveau 0 there is no wait, so the next scene can load on the first
			// Update where Lancer_Barre is true.
			niveau_charge = true;
		}
		
		// Both objects must exist under these names when Awake runs; if the fade manager is not
		// found, the GetComponent call throws.
		fade_manager_objet = GameObject.Find (Fade_Manager_Objet_Nom);
		script_CrossFade_1 = (CrossFade_1) fade_manager_objet.GetComponent(typeof(CrossFade_1));
		musique_objet = GameObject.Find (Musique_Objet_Nom);
		
	}

	public void OnGUI()
	{
		// le script se lance uniquement si la vue est activée
		if (Lancer_Barre == true)
		{
			GUI.Box (new Rect (fond_defilement_x, fond_defilement_y, fond_defilement_size_x, fond_defilement_size_y), " ", Fond_Style);
			GUI.Box (new Rect (barre_defilement_x, barre_defilement_y, barre_defilement_size_x, barre_defilement_size_y), " ", Barre_Style);
		}
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// INIT :
		if (Lancer_Barre == true)
		{
			if (Lancer_FadeOut_Musique == false)
			{
				if (Lance_PAS_Scene_Suivante == false)
				{
					if (niveau_charge == true)
					{
						// This runs on every frame that meets all the conditions;
						// Lance_PAS_Scene_Suivante blocks it, and during a fade
						// Lancer_FadeOut_Musique keeps it off.
						Application.LoadLevel (Nom_Scene_Suivante);
					}
				}
			}
		}
		
		// FADEOUT
		if (Lancer_Barre == true)
		{
			if (Lancer_FadeOut_Musique == true)
			{
				if (fade_lance == false)
				{
					// fade_lance lets the coroutine start only once; the flag is raised before the
					// start so the copy below does not read false before the fade has begun.
					fade_lance = true;
					script_CrossFade_1.PAS_FIN_FadeOut = true;
					StartCoroutine(script_CrossFade_1.FadeOutSound1(Musique_FadeOut_S, (AudioSource) musique_objet.GetComponent(typeof(AudioSource))));
				}
			}
		}
		
		// FADEOUT 2
		if (fade_lance == true)
		{
			// Once the fade has started, the public trigger mirrors CrossFade_1's flag; when the
			// flag turns false, the load block at the top of Update fires on the next frame.
			Lancer_FadeOut_Musique = script_CrossFade_1.PAS_FIN_FadeOut;
		}
	}

	public void OnLevelWasLoaded (int level)
	{
		// Only a match with Numero_Niveau ends the wait; other levels leave niveau_charge
		// unchanged.
		if (level == Numero_Niveau)
		{
			niveau_charge = true;
		}
	}
	
}
