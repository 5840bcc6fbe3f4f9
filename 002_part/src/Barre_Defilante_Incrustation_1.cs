/*
 * Draws a loading bar background and bar with IMGUI, and shows a chosen region of a texture on
 * another object. Awake sizes both boxes as fractions of the raw screen size, with no aspect-ratio
 * correction, and sets the texture region. While Lancer_Barre is set, each OnGUI call draws the
 * boxes and then requests Nom_Niveau_Suivant.
 */
using UnityEngine;
using System;

// /////////////////////////////////////////////
[Serializable()]
public class Barre_Defilante_Incrustation_1 : MonoBehaviour
{
	public bool Lancer_Barre;
	public float Pos_EcranCoeff_X = 6f;
	public float Pos_EcranCoeff_Y = 1.3f;
	public float Fond_LargeurCoeff = 1.5f;
	public float Fond_HauteurCoeff = 33f;
	public int Barre_Decalage_X = 3;
	public int Barre_Decalage_Y = 3;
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
	public string Nom_Niveau_Suivant = "xxx";
	public GameObject Incrustation_Objet;
	public float Offset_X;
	public float Offset_Y;
	
	// Use this for initialization
	public void Awake ()
	{
		// A zero coefficient would be a divisor below, so it is replaced by 1.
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
		// Example at 1280x854: the background sits at 1280/6 ≈ 213, 854/1.3 ≈ 656 and measures 853
		// × 25; the bar starts 3 pixels right and down from it, at 216, 659, and measures 64 × 19.
		fond_defilement_x = (int)(Screen.width / Pos_EcranCoeff_X);
		fond_defilement_y = (int)(Screen.height / Pos_EcranCoeff_Y);
		fond_defilement_size_x = (int)(Screen.width / Fond_LargeurCoeff);
		fond_defilement_size_y = (int)(Screen.height / Fond_HauteurCoeff);
		barre_defilement_x = fond_defilement_x + Barre_Decalage_X;
		barre_defilement_y = fond_defilement_y + Barre_Decalage_Y;
		barre_defilement_size_x = (int)(Screen.width / Barre_LargeurCoeff);
		barre_defilement_size_y = (int)(Screen.height / Barre_HauteurCoeff);
		// A 0.25 scale on both axes shows a quarter of the texture's width and height, and
		// Offset_X and Offset_Y choose which region; Incrustation_Objet must be assigned in the
		// inspector.
		Incrustation_Objet.renderer.material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f)); 
		Incrustation_Objet.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (Offset_X, Offset_Y)); 
	}

	public void OnGUI()
	{
		// le script se lance uniquement si la vue est activée
		if (Lancer_Barre == true)
		{
			GUI.Box (new Rect (fond_defilement_x, fond_defilement_y, fond_defilement_size_x, fond_defilement_size_y), " ", Fond_Style);
			GUI.Box (new Rect (barre_defilement_x, barre_defilement_y, barre_defilement_size_x, barre_defilement_size_y), " ", Barre_Style);
			// The load is requested on every OnGUI call while Lancer_Barre is set, right after the
			// boxes are drawn.
			Application.LoadLevel (Nom_Niveau_Suivant);
		}
	}
// /////////////////////////////////////////////
}
