/*
 * Draws an on-screen altitude readout. Awake turns the screen size into pixel rectangles once.
 * While Lancer_Alti is true, OnGUI draws a background box and a label showing the tracked
 * transform's local Y minus Altitude_Decalage, rounded to an integer. Every position and size is a
 * screen dimension divided by a coefficient, so a larger coefficient gives a smaller value, and
 * the label sits at the box origin plus its own offset.
 */
using System;

using UnityEngine;

[Serializable]
public class Altimetre_1 : MonoBehaviour
{
	#region Variables/Members

	public bool Lancer_Alti = false;

	public Transform Altitude_Objet;

	public float Altitude_Decalage = 100.0f;

	public float Pos_EcranCoeff_X = 1.2f;

	public float Pos_EcranCoeff_Y = 1.15f;

	public float Fond_LargeurCoeff = 8.0f;

	public float Fond_HauteurCoeff = 10.0f;

	public float Alti_DecalageCoeff_X = 23.0f;

	public float Alti_DecalageCoeff_Y = 43.0f;

	public float Alti_LargeurCoeff = 25.0f;

	public float Alti_HauteurCoeff = 44.0f;

	private int alti_x;

	private int alti_y;

	private int alti_size_x;

	private int alti_size_y;

	private int fond_x;

	private int fond_y;

	private int fond_size_x;

	private int fond_size_y;

	private int decalage_x;

	private int decalage_y;

	public GUIStyle Fond_Style;

	public GUIStyle Alti_Style;

	public bool Debug_On = false;

	private string str_altitude = "1234";

	private int int_altitude;

	private float flo_altitude;

	#endregion

	#region Initiatization

	public virtual void Awake()
	{
		// A zero coefficient becomes 1 so the divisions below cannot divide by zero; a coefficient
		// of 1 yields the full screen dimension.
		if(Pos_EcranCoeff_X==0) Pos_EcranCoeff_X = 1.0f;
		if(Pos_EcranCoeff_Y==0) Pos_EcranCoeff_Y = 1.0f;

		if(Fond_HauteurCoeff==0) Fond_HauteurCoeff = 1.0f;
		if(Fond_LargeurCoeff==0) Fond_LargeurCoeff = 1.0f;

		if(Alti_LargeurCoeff==0) Alti_LargeurCoeff = 1.0f;
		if(Alti_DecalageCoeff_X==0) Alti_DecalageCoeff_X=1.0f;
		if(Alti_DecalageCoeff_Y==0) Alti_DecalageCoeff_Y=1.0f;

		// Example on a 1920x1080 screen with the defaults: 1920/1.2 = 1600 and 1080/1.15 = 939.1,
		// truncated to 939, so the box starts at (1600, 939) with size 1920/8 = 240 by 1080/10 =
		// 108.
		fond_x		=  (int) (Screen.width / Pos_EcranCoeff_X);
		fond_y		=  (int) (Screen.height / Pos_EcranCoeff_Y);

		fond_size_x =  (int) (Screen.width / Fond_LargeurCoeff);
		fond_size_y =  (int) (Screen.height / Fond_HauteurCoeff);

		decalage_x	=  (int) (Screen.width / Alti_DecalageCoeff_X);
		decalage_y	=  (int) (Screen.height / Alti_DecalageCoeff_Y);

		// With the default offsets, 1920/23 = 83.5 truncates to 83 and 1080/43 = 25.1 truncates to
		// 25, so the label starts at (1683, 964).
		alti_x		= fond_x + decalage_x;
		alti_y		= fond_y + decalage_y;

		alti_size_x	= (int) (Screen.width / Alti_LargeurCoeff);
		alti_size_y	= (int) (Screen.height / Alti_HauteurCoeff);
	}

	#endregion

	#region Events

	public virtual void OnGUI()
	{
		if(Lancer_Alti == true)
		{
			GUI.Box(new Rect(fond_x, fond_y, fond_size_x, fond_size_y), " ", Fond_Style);
			// Example: a local Y of 350.6 minus the default offset 100 gives 250.6, which is
			// rounded and shown as 251.
			flo_altitude = Altitude_Objet.transform.localPosition.y - Altitude_Decalage;
			int_altitude = Mathf.RoundToInt(flo_altitude);
			str_altitude = int_altitude.ToString();
			GUI.Label(new Rect(alti_x, alti_y, alti_size_x, alti_size_y), str_altitude, Alti_Style);
		}
	}

	#endregion	
}
