/*
 * Moves the object between numbered stations 0 to 3 along paths chosen from two light flags on a
 * diaphragme_rot_1 component found by name. Each path is an Animation_Chemin_1 whose arrays are
 * borrowed. Segments are interpolated over time as in Animation_Parcours_2, but the first one
 * starts from the current pose. At the end the arrival station is kept, and while idle a change in
 * either light relative to the value seen at route choice starts a new run from that station. A
 * run also starts from Positions_Depart[Num_Position_Depart] when Saut_Point_Depart is set.
 */
using System;

using UnityEngine;


[Serializable]
public class Animation_Parcours_3 : MonoBehaviour
{
	#region Variables

	public Transform[] Positions_Depart;

	public GameObject[] Point_Depart_0_Chemins;

	public GameObject[] Point_Depart_1_Chemins;

	public GameObject[] Point_Depart_2_Chemins;

	public GameObject[] Point_Depart_3_Chemins;

	public GameObject Protection_Verre_8_Casse;

	public String diaphragme_rot_1_Objet_Nom = "roue_principale";

	public bool Saut_Point_Depart;

	public int Num_Position_Depart;

	public bool Debug_On;

	private GameObject diaphragme_rot_1_objet;

	private diaphragme_rot_1 script_diaphragme_rot_1;

	private Animation_Chemin_1 script_Animation_Chemin_1;

	private bool test_lumiere;

	private bool start_parcours;

	private bool fin_parcours;

	private bool saut_point_depart_OK;

	private bool premier_passage;

	private float start_time;

	private bool parcours_determine;

	private int currentpath_point;
	
	private bool lumiere_sur_Geck;

	private bool lumiere_sur_Geck_en_cours;

	private bool lumiere_sur_Logo;

	private bool lumiere_sur_Logo_en_cours;

	private Vector3 depart_position;

	private Quaternion depart_rotation;

	private Transform arrivee;

	private Transform[] arrivees;

	private Vector3 vitesse;

	private Vector3[] vitesses;

	private float vitesse_point;

	private float[] vitesse_points;

	private float distance_a_parcourir;

	private float[] distances_a_parcourir;

	private String animation_nom = String.Empty;

	private String[] animation_noms;

	private float animation_vitesse;

	private float[] animation_vitesses;

	private float distance_couverte;

	private float distance_fraction;

	private int num_position_arrivee;

	private int int_i;

	private int int_j;

	private int nbPoints;

	#endregion

	#region Events/Methods
	
	public virtual void Awake()
	{
		// The named object must exist and be active when Awake runs, and must carry a
		// diaphragme_rot_1.
		diaphragme_rot_1_objet = GameObject.Find(diaphragme_rot_1_Objet_Nom);
		script_diaphragme_rot_1 = (diaphragme_rot_1) diaphragme_rot_1_objet.GetComponent(typeof(diaphragme_rot_1));
	}

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// test_lumiere is only set when a route is chosen from station 0, so light watching starts
		// after the first departure from there.
		if(test_lumiere==true && start_parcours==false && Saut_Point_Depart==false)		
			if(lumiere_sur_Geck != script_diaphragme_rot_1.Spot_Brivanex_OK)
			{
				// The new run departs from the station just reached; index 1 is the first target
				// because index 0 is the path's own start.
				Num_Position_Depart = num_position_arrivee;
				currentpath_point = 1;
				premier_passage = true;
				parcours_determine = false;
				fin_parcours = false;
				start_parcours = true;
			}
			else if(lumiere_sur_Logo != script_diaphragme_rot_1.Spot_Logo_OK)
			{
				Num_Position_Depart = num_position_arrivee;
				currentpath_point = 1;
				premier_passage = true;
				parcours_determine = false;
				fin_parcours = false;
				start_parcours = true;
			}

		// Manual jump: snaps to the chosen start station and clears the request so it fires once.
		if(Saut_Point_Depart==true && start_parcours==false)
		{
			Protection_Verre_8_Casse.active = false;
			transform.position = Positions_Depart[Num_Position_Depart].transform.position;
			transform.rotation = Positions_Depart[Num_Position_Depart].transform.rotation;
			currentpath_point = 1;
			premier_passage = true;
			start_parcours = true;
			Saut_Point_Depart = false;
		}

		if(start_parcours==true && fin_parcours==false)
		{
			if(premier_passage==true)
			{
				// The route is picked once per run; later segments reuse the same path arrays.
				if(parcours_determine==false)
				{
					lumiere_sur_Geck = script_diaphragme_rot_1.Spot_Brivanex_OK;
					lumiere_sur_Logo = script_diaphragme_rot_1.Spot_Logo_OK;
					// Routes: from 0, Geck on goes to 1, else to 2; from 1, only with Geck off, to
					// 2; from 2, Geck on goes to 1, else Logo on goes to 3; from 3, only with Logo
					// off, to 2. A return leaves premier_passage and parcours_determine unchanged,
					// so the choice is retried each frame.
					switch(Num_Position_Depart)
					{
						case 0:
							if(lumiere_sur_Geck==true)
							{
								script_Animation_Chemin_1 = (Animation_Chemin_1) Point_Depart_0_Chemins[0].GetComponent(typeof(Animation_Chemin_1));
								num_position_arrivee = 1;
							}
							else
							{
								script_Animation_Chemin_1 = (Animation_Chemin_1) Point_Depart_0_Chemins[1].GetComponent(typeof(Animation_Chemin_1));
								num_position_arrivee = 2;
							}
							test_lumiere = true;
							break;

						case 1:
							if(lumiere_sur_Geck==false)
							{
								script_Animation_Chemin_1 = (Animation_Chemin_1) Point_Depart_1_Chemins[0].GetComponent(typeof(Animation_Chemin_1));
								num_position_arrivee = 2;
							}
							else return;
							break;

						case 2:
							if(lumiere_sur_Geck==true)
							{
								script_Animation_Chemin_1 = (Animation_Chemin_1) Point_Depart_2_Chemins[0].GetComponent(typeof(Animation_Chemin_1));
								num_position_arrivee = 1;
							}
							else if(lumiere_sur_Logo==true)
							{
								script_Animation_Chemin_1 = (Animation_Chemin_1) Point_Depart_2_Chemins[1].GetComponent(typeof(Animation_Chemin_1));
								num_position_arrivee = 3;
							}
							else return;
							break;

						case 3:
							if(lumiere_sur_Logo==false)
							{
								script_Animation_Chemin_1 = (Animation_Chemin_1) Point_Depart_3_Chemins[0].GetComponent(typeof(Animation_Chemin_1));
								num_position_arrivee = 2;
							}
							else return;
							break;
					}
					// Array assignment copies references, so these arrays are the path component's
					// own.
					nbPoints = script_Animation_Chemin_1.PathPoint.Length;
					arrivees = script_Animation_Chemin_1.PathPoint;
					vitesse_points = script_Animation_Chemin_1.Vitesse_Au_Point;
					animation_noms = script_Animation_Chemin_1.Animation_Nom_Au_Point;
					animation_vitesses = script_Animation_Chemin_1.Animation_Vitesse_Au_Point;
					distances_a_parcourir = script_Animation_Chemin_1.Distance_Points;
				}
				parcours_determine = true;
				// The first segment starts from the current pose, so the path's point 0 is never a
				// target.
				depart_position = transform.position;
				depart_rotation = transform.rotation;
				arrivee = arrivees[currentpath_point];
				vitesse_point = vitesse_points[currentpath_point];
				animation_nom = animation_noms[currentpath_point];
				animation_vitesse = animation_vitesses[currentpath_point];
				distance_a_parcourir = distances_a_parcourir[currentpath_point];
				start_time = Time.time;
				premier_passage = false;
			}
			// Same timing as Animation_Parcours_2: elapsed time × speed / segment length, and a
			// zero speed ends the segment at once.
			if(vitesse_point != 0)
			{
				distance_couverte = (Time.time - start_time) * vitesse_point;
				distance_fraction = distance_couverte / distance_a_parcourir;
				transform.position = Vector3.Lerp(depart_position, arrivee.position, distance_fraction);
				transform.rotation = Quaternion.Lerp(depart_rotation, arrivee.rotation, distance_fraction);
			}
			else distance_fraction = 1;
			if(distance_fraction >= 1)
			{
				premier_passage = true;
				currentpath_point = currentpath_point + 1;
				if(currentpath_point < nbPoints)
				{
					depart_position = arrivee.position;
					depart_rotation = arrivee.rotation;
					arrivee = arrivees[currentpath_point];
					vitesse_point = vitesse_points[currentpath_point];
					animation_nom = animation_noms[currentpath_point];
					animation_vitesse = animation_vitesses[currentpath_point];
					distance_a_parcourir = distances_a_parcourir[currentpath_point];
					if(this.gameObject.animation.isPlaying==true) this.gameObject.animation.Stop();
					this.gameObject.animation.Play(animation_nom);
					this.gameObject.animation[animation_nom].speed = animation_vitesse;
				}
				else
				{
					// At station 2 both stored flags are reset, so any light that is on counts as
					// a change and starts the next run.
					if(num_position_arrivee==2) {lumiere_sur_Geck = false; lumiere_sur_Logo = false;}
					// Steps back to the last point and faces it with the previous point's up, so
					// each path needs at least two points.
					currentpath_point = currentpath_point - 1;
					fin_parcours = true;
					start_parcours = false;
					transform.LookAt(script_Animation_Chemin_1.PathPoint[currentpath_point], script_Animation_Chemin_1.PathPoint[currentpath_point-1].up);
				}
			}
		}
	}

	#endregion
}
