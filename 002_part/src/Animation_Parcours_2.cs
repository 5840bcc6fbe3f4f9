/*
 * Moves the object along PathPoint by interpolating position and rotation between consecutive
 * points over time, without physics. Awake precomputes segment lengths. Update starts a run once
 * Saut_Point_Depart is set; then, each frame, fraction = elapsed time × speed / segment length. At
 * a fraction of 1 or more it advances and plays the new point's animation. After the last point it
 * either restarts from point 0 or stops facing the last point.
 */
using System;

using UnityEngine;


[Serializable]
public class Animation_Parcours_2 : MonoBehaviour
{
	#region Variables

	public GameObject Protection_Verre_8_Casse;

	public Transform[] PathPoint;

	public float[] Vitesse_Au_Point;

	public String[] Animation_Nom_Au_Point;

	public float[] Animation_Vitesse_Au_Point;

	public bool Effacer_Reperes = true;

	public bool Loop;

	public bool Saut_Point_Depart;

	public bool Start_Parcours;

	public bool Fin_Parcours;

	public bool Debug_On;

	private int currentPathPoint;
	
	private Vector3 vitesse;

	private float vitesse_point;

	private int int_i;

	private int int_j;

	private int nbPoints;

	private bool saut_point_depart_OK;

	private Transform depart;

	private Transform arrivee;

	private bool premier_passage;

	private float start_time;

	private float[] distance_points;

	private float distance_a_parcourir;

	private float distance_couverte;

	private float distance_fraction;

	private String animation_nom=String.Empty;

	#endregion

	#region Events/Methods

	public virtual void Awake()
	{
		nbPoints = PathPoint.Length;
		distance_points = new float[nbPoints];
		int_i = 0;
		while(int_i<nbPoints)
		{
			int_j = int_i - 1;
			// With Effacer_Reperes on, every point must have at least one child, its marker.
			if(Effacer_Reperes==true) PathPoint[int_i].GetChild(0).active = false;
			distance_points[int_i] = 0;
			// Example: points at (0,0,0) and (3,4,0) give distance_points[1] = 5, the segment
			// ending at point 1.
			if(int_i>=1) distance_points[int_i] = Vector3.Distance(PathPoint[int_j].position, PathPoint[int_i].position);
			int_i++;
		}
		currentPathPoint = 0;
		arrivee = PathPoint[0];
	}

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// The run starts only when a jump is requested and nothing is running or finished; it
		// hides the glass object and snaps to point 0's pose.
		if(Start_Parcours==false && Saut_Point_Depart==true && saut_point_depart_OK==false && Fin_Parcours==false)
		{
			Protection_Verre_8_Casse.active = false;
			transform.position = PathPoint[0].transform.position;
			transform.rotation = PathPoint[0].transform.rotation;
			currentPathPoint = 1;
			depart = PathPoint[0];
			arrivee = PathPoint[currentPathPoint];
			distance_a_parcourir = distance_points[currentPathPoint];
			vitesse_point = Vitesse_Au_Point[currentPathPoint];
			premier_passage = true;
			Start_Parcours = true;
		}
		if(Start_Parcours==true && Fin_Parcours==false)
		{
			// Elapsed time is measured from the first frame of each segment.
			if(premier_passage==true)
			{
				start_time = Time.time;
				premier_passage = false;
			}
			// A zero speed skips the segment at once by forcing the fraction to 1.
			if(vitesse_point != 0)
			{
				// Example: speed 2 on a 5-unit segment after 1.25 s covers 2.5, fraction 0.5,
				// halfway; Lerp clamps fractions above 1 to the end point.
				distance_couverte = (Time.time - start_time) * vitesse_point;
				distance_fraction = distance_couverte / distance_a_parcourir;
				transform.position = Vector3.Lerp(depart.position, arrivee.position, distance_fraction);
				transform.rotation = Quaternion.Lerp(depart.rotation, arrivee.rotation, distance_fraction);
			}
			else distance_fraction = 1;
			if(distance_fraction >= 1)
			{
				premier_passage = true;
				currentPathPoint = currentPathPoint + 1;
				if(currentPathPoint < nbPoints)
				{
					depart = arrivee;
					arrivee = PathPoint[currentPathPoint];
					distance_a_parcourir = distance_points[currentPathPoint];
					vitesse_point = Vitesse_Au_Point[currentPathPoint];
					animation_nom = Animation_Nom_Au_Point[currentPathPoint];
					if(this.gameObject.animation.isPlaying==true) this.gameObject.animation.Stop();
					this.gameObject.animation.Play(animation_nom);
					this.gameObject.animation[animation_nom].speed = Animation_Vitesse_Au_Point[currentPathPoint];
				}
				else
				{
					// Stepping back keeps the index on the last valid point.
					currentPathPoint = currentPathPoint - 1;
					if(Loop==true)
					{
						// Looping snaps the position to point 0 but not the rotation, which then
						// interpolates from point 0's rotation.
						currentPathPoint = 1;
						transform.position = PathPoint[0].position;
						depart = PathPoint[0];
						arrivee = PathPoint[currentPathPoint];
						distance_a_parcourir = distance_points[currentPathPoint];
						vitesse_point = Vitesse_Au_Point[currentPathPoint];
						premier_passage = true;
					}
					else
					{
						Fin_Parcours = true;
						Start_Parcours = false;
						// Faces the last point, using the previous point's up, so a non-looping
						// path needs at least two points.
						transform.LookAt(PathPoint[currentPathPoint], PathPoint[currentPathPoint-1].up);
					}
				}
			}
		}
	}

	#endregion
}
