/*
 * Drives a rigidbody through PathPoint by setting its velocity toward the current point each
 * frame, moving on to the next point once within Distance_Min. Awake makes point 0 the object's
 * own transform; Update can first jump the object to Objet_Depart and enable gravity. On reaching
 * a point it takes that point's ground name, speed and animation. Orientation combines the
 * movement direction with an up vector taken from the next point, or from four downward raycasts
 * at the corner transforms when all four hit a collider with the current ground name.
 */
using System;

using UnityEngine;


[Serializable]
public class Animation_Parcours : MonoBehaviour
{
	#region Variables

	public Rigidbody Objet_RigidBody;

	public Transform Objet_Depart;

	public float Distance_Min = 1.0f;

	public bool Loop;

	public Transform ARG;

	public Transform ARD;

	public Transform AVG;

	public Transform AVD;

	public float Distance_AXX_Sol_Y;
	
	public Transform[] PathPoint;

	public String[] Nom_Sol;

	public float[] Vitesse_Au_Point;

	public String[] Animation_Nom_Au_Point;

	public float[] Animation_Vitesse_Au_Point;

	public bool Saut_Point_Depart;

	public bool Start_Parcours;

	public bool Fin_Parcours;

	public bool Debug_On;

	private int int_i;

	private int currentPathPoint;
	
	private Vector3 zone;

	private Vector3 movingTo;

	private Vector3 vitesse;

	private float vitesse_point;

	private String nom_du_sol_au_point;

	private int nbPoints;

	private float sqr_Distance_Min;

	private RaycastHit lr;

	private RaycastHit rr;

	private RaycastHit lf;

	private RaycastHit rf;

	private Vector3 upDir;

	private Vector3 forwardDir;

	private Vector3 rightDir;

	private Vector3 direction;

	private Quaternion rotation;

	private float position_sol_y;

	private bool saut_point_depart_OK;

	#endregion

	#region Events/Methods

	public virtual void Awake()
	{
		nbPoints = PathPoint.Length;
		// The loop starts at 1 because entry 0 is replaced by this transform below; every other
		// point needs at least one child, its marker.
		int_i = 1;
		while(int_i<nbPoints)
		{
			PathPoint[int_i].GetChild(0).active = false;
			int_i++;
		}
		Objet_Depart.GetChild(0).active = false;
		// Comparing squared lengths avoids a square root each frame; the default 1.0 stays 1.0.
		sqr_Distance_Min = Distance_Min * Distance_Min;
		// Because point 0 is the object itself, the first frame finds a zero distance and advances
		// straight to point 1.
		PathPoint[0] = transform;
		nom_du_sol_au_point = Nom_Sol[0];
		currentPathPoint = 0;
	}

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// One-shot jump: saut_point_depart_OK stops it repeating, and point 0 becomes the start
		// object, so a later loop targets it.
		if(Start_Parcours==false && Saut_Point_Depart==true && saut_point_depart_OK==false)
		{
			transform.position = Objet_Depart.transform.position;
			PathPoint[0] = Objet_Depart.transform;
			Objet_RigidBody.useGravity = true;
			saut_point_depart_OK = true;
			Start_Parcours = true;
		}
		if(Start_Parcours==true)
		{
			if(currentPathPoint < nbPoints)
			{
				zone = PathPoint[currentPathPoint].position;
				movingTo = zone - transform.position;
				vitesse = Objet_RigidBody.velocity;
				// On the arrival frame vitesse keeps the rigidbody's current velocity instead of a
				// new heading.
				if (movingTo.sqrMagnitude < sqr_Distance_Min)
				{
					currentPathPoint = currentPathPoint + 1;
					// Arrival data is read at index currentPathPoint, so every array must be at
					// least as long as PathPoint; passing the last point sets Fin_Parcours.
					if (currentPathPoint<nbPoints)
					{
						zone = PathPoint[currentPathPoint].position;
						movingTo = zone - transform.position;
						upDir = PathPoint[currentPathPoint].transform.up;
						forwardDir = PathPoint[currentPathPoint].transform.forward;
						rightDir = PathPoint[currentPathPoint].transform.right;
						nom_du_sol_au_point = Nom_Sol[currentPathPoint];
						vitesse_point = Vitesse_Au_Point[currentPathPoint];
						String str = Animation_Nom_Au_Point[currentPathPoint];
						if(this.gameObject.animation.isPlaying==true) this.gameObject.animation.Stop();
						this.gameObject.animation.Play(str);
						this.gameObject.animation[str].speed = Animation_Vitesse_Au_Point[currentPathPoint];
						transform.LookAt(zone);
					}
					else Fin_Parcours = true;
				}
				else
				{
					// vitesse_point is only set when a point is reached, so it is zero until the
					// first advance.
					vitesse = movingTo.normalized * vitesse_point;
				}
			}
			else
			{
				// Looping sends the object back toward point 0; otherwise it is held still.
				if(Loop==true) currentPathPoint = 0;
				else vitesse = Vector3.zero;
			}
			// Each ray starts one unit above its corner and points straight down; a missed ray
			// leaves the hit's transform null, which the check below tests.
			Physics.Raycast(ARG.position + Vector3.up, -Vector3.up, out lr);
			Physics.Raycast(ARD.position + Vector3.up, -Vector3.up, out rr);
			Physics.Raycast(AVG.position + Vector3.up, -Vector3.up, out lf);
			Physics.Raycast(AVD.position + Vector3.up, -Vector3.up, out rf);
			if(lr.transform==null || rr.transform==null || lf.transform==null || rf.transform==null)
			{}
			else if(lr.transform.name==nom_du_sol_au_point && rr.transform.name==nom_du_sol_au_point && lf.transform.name==nom_du_sol_au_point && rf.transform.name==nom_du_sol_au_point)
			{
				// The summed cross products of the four hit points, each shifted down one unit,
				// normalized, replace the point's up vector as the ground-following up direction.
				upDir = (Vector3.Cross(rr.point - Vector3.up, lr.point - Vector3.up) +
						Vector3.Cross(lr.point - Vector3.up, lf.point - Vector3.up) +
						Vector3.Cross(lf.point - Vector3.up, rf.point - Vector3.up) +
						Vector3.Cross(rf.point - Vector3.up, rr.point - Vector3.up)).normalized;
			}
			rotation.SetLookRotation(movingTo.normalized, upDir);
			transform.rotation = rotation;
			// Velocity is overwritten every frame, so the rigidbody only moves as set here.
			Objet_RigidBody.velocity = vitesse;
		}
	}

	#endregion
}
