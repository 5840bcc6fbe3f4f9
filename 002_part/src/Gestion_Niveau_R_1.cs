/*
 * Disables, at scene start, every Camera whose object name is listed in Cameras_A_Devalider_Noms.
 */
using System;
using UnityEngine;

[Serializable]
public class Gestion_Niveau_R_1 : MonoBehaviour
{
	public string[] Cameras_A_Devalider_Noms;

	private int int_i;

	private int nb_cameras_total;

	private Camera camera_en_cours;

	public virtual void Start()
	{
		// This holds the last index, so an empty array gives -1 and skips the loop. Each name must
		// find an object that carries a Camera.
		nb_cameras_total = Cameras_A_Devalider_Noms.Length - 1;
		if (nb_cameras_total >= 0)
		{
			for (int_i = 0; int_i <= nb_cameras_total; int_i++)
			{
				camera_en_cours = (Camera)GameObject.Find(Cameras_A_Devalider_Noms[int_i]).GetComponent(typeof(Camera));
				camera_en_cours.enabled = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
