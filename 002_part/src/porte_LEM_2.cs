/*
 * Moves Porte_Objet in a straight line from the start marker's local position to the end marker's
 * over Duree_s seconds once Activer is true, and marks EnPlace when it arrives.
 */
using UnityEngine;

[System.Serializable]
public class porte_LEM_2 : MonoBehaviour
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
                    // The time and end points are captured on the first active frame only, so
                    // later changes to the markers don't affect a slide in progress.
                    startTime = Time.time;
					startPoint = Porte_Depart_Objet.localPosition;
                    endPoint = Porte_Arrivee_Objet.localPosition;
                    premier_passage = false;
                }
					// The factor is elapsed time over Duree_s, clamped by Lerp: at 0.25 s with
					// Duree_s 1 the door is a quarter of the way.
					Porte_Objet.localPosition = Vector3.Lerp(startPoint, endPoint, (Time.time - startTime) / Duree_s);
                
                if (Porte_Objet.localPosition == endPoint)
                { 
                    EnPlace = true;
                    // Resetting premier_passage means that clearing EnPlace later starts a fresh
                    // slide from the start marker.
                    premier_passage = true;
                }
            }
        }
	}
}
