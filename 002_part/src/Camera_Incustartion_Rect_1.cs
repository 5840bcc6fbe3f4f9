/*
 * Adjusts a camera's viewport width so that, on any screen aspect, it keeps the width-to-height
 * proportion it had at LargeurEcranBase × HauteurEcranBase.
 */
using UnityEngine;
using System;

// /////////////////////////////////////////////
[Serializable()] public class Camera_Incustartion_Rect_1 : MonoBehaviour
{
	public float LargeurEcranBase = 1280;
	public float HauteurEcranBase = 854;
	private float largeur_coef_base;
	private float hauteur_coef_base;
	private float largeur_coef;
	private float largeur_ecran;
	private float hauteur_ecran;
	private float rapport_L_sur_H_ecran_base;
	private float rapport_L_sur_H_ecran;

	// ***********************************
	public void Awake()
	{
		// NE PAS MODIFIER CES VALEURS
		largeur_coef_base = transform.camera.rect.width;
		hauteur_coef_base = transform.camera.rect.height;
		
		largeur_ecran = Screen.width;
		hauteur_ecran = Screen.height;
		
		rapport_L_sur_H_ecran_base = LargeurEcranBase / HauteurEcranBase;
		rapport_L_sur_H_ecran = largeur_ecran / hauteur_ecran;
		
		// Example: a width of 0.25 designed for 1280/854 ≈ 1.499, shown on a 1920/1080 ≈ 1.778
		// screen, gives 0.25 × 1.499 / 1.778 ≈ 0.211.
		largeur_coef = (largeur_coef_base * rapport_L_sur_H_ecran_base) / rapport_L_sur_H_ecran;
		
		// Ne fonctionne QU'APRES le LOAD,  il donne la dimension ramenée a celle de l'écran
		Rect rect_camera = transform.camera.rect;
		// Rect is a struct, so it is copied, changed and assigned back for the change to take
		// effect.
		rect_camera.width = largeur_coef;
		transform.camera.rect = rect_camera;
		rect_camera = transform.camera.rect;
		// The height is set back to the value read at the start, so only the width changes.
		rect_camera.height = hauteur_coef_base;
		transform.camera.rect = rect_camera;
		
	}
// rect
// ***********************************
}
