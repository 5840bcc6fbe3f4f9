/*
 * Slides Porte_Objet once, from Porte_Depart_Objet's local position to Porte_Arrivee_Objet's over
 * Duree_s seconds, after Activer is set. It then sets EnPlace and stops moving it.
 */
using UnityEngine;

[System.Serializable]
public class porte_LEM_1 : MonoBehaviour
{

	public Transform Porte_Objet;
	public Transform Porte_Depart_Objet;
	public Transform Porte_Arrivee_Objet;
	public float Duree_s = 1.0f;
	public bool CastShadows = true;
	public bool Activer = false;
	public bool EnPlace = false;
	private Vector3 startPoint;
	private Vector3 endPoint;
	private float startTime;
	private bool premier_passage = true;
	
	public virtual void Awake()
	{

	}
			
	public virtual void Update () 
	{

        if (Activer == true)
        {
            if (EnPlace != true)
            {
                Porte_Objet.transform.renderer.castShadows = CastShadows;

                if (premier_passage == true)
                {
                    // The start time and the two points are read when the move begins, so moving
                    // the marker objects mid-slide has no effect.
                    startTime = Time.time;
					startPoint = Porte_Depart_Objet.localPosition;
                    endPoint = Porte_Arrivee_Objet.localPosition;
                    premier_passage = false;
                }
					// Lerp clamps its factor at 1: with Duree_s 1 and 0.5 s elapsed the door sits
					// halfway, and from 1 s on it equals endPoint, which ends the move.
					Porte_Objet.localPosition = Vector3.Lerp(startPoint, endPoint, (Time.time - startTime) / Duree_s);
                
                if (Porte_Objet.localPosition == endPoint)
                { 
                    EnPlace = true;
                    premier_passage = true;
                }
            }
        }
	}
}
