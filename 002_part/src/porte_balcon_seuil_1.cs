/*
 * Tracks whether the mouse pointer is over this object, exposing it as Porte_Sur_Le_Seuil.
 */
using UnityEngine;

[System.Serializable]
public class porte_balcon_seuil_1 : MonoBehaviour
{
	public bool Porte_Sur_Le_Seuil;
	
	public virtual void OnMouseEnter()
	{
	Porte_Sur_Le_Seuil = true;
	}
	
	public virtual void OnMouseExit()
	{
		Porte_Sur_Le_Seuil = false;
	}
}
