/*
 * Switches the system cursor among three textures set in the Inspector: normal, open hand and
 * closed hand. Each public method passes one texture, its hotspot and its CursorMode to
 * Cursor.SetCursor.
 */
using System;
using UnityEngine;

[Serializable]
public class Curseur_Gestion_1 : MonoBehaviour
{
	public Texture2D curseur_normal ;
	public CursorMode curseur_mode_normal = CursorMode.Auto ;
	/// <summary>
	/// The hotspot is the pixel offset from the texture's top-left corner that marks the click
	/// point; zero keeps that corner.
	/// </summary>
	public Vector2 point_chaud_normal = Vector2.zero;
	
	public Texture2D curseur_main_ouverte ;
	public CursorMode curseur_mode_m_ouverte = CursorMode.Auto ;
	public Vector2 point_chaud_m_ouverte = Vector2.zero;
	
	public Texture2D curseur_main_fermee ;
	public CursorMode curseur_mode_m_fermee = CursorMode.Auto ;
	public Vector2 point_chaud_m_fermee = Vector2.zero;
	
	public bool Debug_On ;
	
	
	
	public void  Awake (){
	}
	
	public void  fnc_curseur_normal ()
	{
		Cursor.SetCursor(curseur_normal, point_chaud_normal, curseur_mode_normal );
	}
	
	public void  fnc_curseur_main_ouverte ()
	{
		Cursor.SetCursor(curseur_main_ouverte, point_chaud_m_ouverte, curseur_mode_m_ouverte );
	}
	
	public void  fnc_curseur_main_fermee ()
	{
		Cursor.SetCursor(curseur_main_fermee, point_chaud_m_fermee, curseur_mode_m_fermee );
	}
}
