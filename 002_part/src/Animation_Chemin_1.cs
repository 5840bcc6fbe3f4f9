/*
 * Holds per-point path data: point transforms, speeds, animation names and animation speeds. Awake
 * hides each point's first child marker and fills Distance_Points with the length of the segment
 * that ends at each point; Animation_Parcours_3 reads these arrays to move along the path.
 */
using System;

using UnityEngine;


[Serializable]
public class Animation_Chemin_1 : MonoBehaviour
{
	#region Variables

	public Transform[] PathPoint;

	public float[] Vitesse_Au_Point;

	public String[] Animation_Nom_Au_Point;

	public float[] Animation_Vitesse_Au_Point;

	public float[] Distance_Points;

	private int int_i;

	private int int_j;

	private float nbPoints;

	#endregion

	#region Events/Methods

	public virtual void Awake()
	{
		nbPoints = PathPoint.Length;
		int_i = 0;
		while(int_i<nbPoints)
		{
			int_j = int_i - 1;
			if(PathPoint[int_i].childCount > 0) PathPoint[int_i].GetChild(0).active = false;
			// Distance_Points is not allocated here, so it must already be at least as long as
			// PathPoint; entry 0 stays zero because no segment ends at the first point.
			Distance_Points[int_i] = 0;
			if(int_i>=1) Distance_Points[int_i] = Vector3.Distance(PathPoint[int_j].position, PathPoint[int_i].position);
			int_i++;
		}
	}

	#endregion
}
