using UnityEngine;

// fonction permettant de raliser une rotation sur un objet

[System.Serializable]
public class Rotation_X_Mic : MonoBehaviour {

	public string axe_rotation="X";	// axe de rotation sur lequel on souhaite agir (x; y; ou z)
	public bool sens_souris=true;	// sens de dplacement souris sert calculer le sens de rotation selon chacun des trois axes
	
	public bool tombe_pas_max;		// indique si l'objet est soumis  la gravit
	public bool tombe_du_max;		// indique si l'objet tombera du maximum lors du relcharement
	public float sensibilite=10;		// sensibilit de la rotation
	public float angle_max=90;		// ngle maximum que doit avoir l'objet au maximum
	public float angle_min;	// ngle minimum que doit avoir l'objet au minimum
	public float angle_depart;		// angle initial qu'avait l'objet la premire fois


	Vector3 euler=new Vector3();
	Vector3 euler_start=new Vector3();
	
	bool dragging;
	
	float limite_Up;
	float limite_Dn;
	
	bool premier_passage;
	bool position_haute;	// indique si l'objet e trouve  la position maxi

	bool rot_X=true;
	bool rot_Y;
	bool rot_Z;

	public void Awake(){
		euler=transform.localEulerAngles;
		euler_start=euler;
		
		// mtohode Mathf.Max ne fonctionnait pas bien donc gnration des maxi et mini manuellement
		if(angle_max>=angle_min){
			limite_Up=angle_max;
			limite_Dn=angle_min;
		}else{
			limite_Up=angle_min;
			limite_Dn=angle_max;
		}
		
		switch(axe_rotation){
		case  "X":
			rot_X=true;
			rot_Y=false;
			rot_Z=false;
			break;
		case  "x":
			rot_X=true;
			rot_Y=false;
			rot_Z=false;
			break;
		case  "Y":
			rot_X=false;
			rot_Y=true;
			rot_Z=false;
			break;
		case  "y":
			rot_X=false;
			rot_Y=true;
			rot_Z=false;
			break;
		case  "Z":
			rot_X=false;
			rot_Y=false;
			rot_Z=true;
			break;
		case  "z":
			rot_X=false;
			rot_Y=false;
			rot_Z=true;
			break;
		default:	//indique la rotation se fait sur l'axe des X
			rot_X=true;
			rot_Y=false;
			rot_Z=false;
			break;
		}
	}
	
	// Mouse clicked
	public void OnMouseDown(){
		// l'objet tombera du maximum ds qu'il sera relch
		if (position_haute==true && tombe_du_max==true) premier_passage=true;
		else premier_passage=false;
		
		dragging=true;
	}
	
	// the object is being dragged
	public void OnMouseDrag(){
		dragging=true;	
	}
	
	// rlaser le bouton de la souris
	public void OnMouseUp()
	{
		dragging = false;
		
		if (position_haute==false && tombe_pas_max==true)
		{
			transform.localEulerAngles = euler_start;
			euler=euler_start;
		}
		
	}



	// Update is called once per frame
	public void Update(){
		if(!dragging) return;
		
		if(sens_souris==true){
			if (rot_X==true) euler.x+=Input.GetAxis("Mouse Y")*sensibilite;
			if (rot_Y==true) euler.y+=Input.GetAxis("Mouse X")*sensibilite;
			if (rot_Z==true) euler.z+=Input.GetAxis("Mouse X")*sensibilite;
			
		}else{
			if (rot_X==true) euler.x-=Input.GetAxis("Mouse Y")*sensibilite;
			if (rot_Y==true) euler.y-=Input.GetAxis("Mouse X")*sensibilite;
			if (rot_Z==true) euler.z-=Input.GetAxis("Mouse X")*sensibilite;
		}
		
		// clampage des angles par rapport aux limites mini et maxi

		if (premier_passage==true)
		{
			if (rot_X==true) euler.x=Mathf.Clamp(euler.x,angle_depart,angle_depart);
			if (rot_Y==true) euler.y=Mathf.Clamp(euler.y,angle_depart,angle_depart);
			if (rot_Z==true) euler.z=Mathf.Clamp(euler.z,angle_depart,angle_depart);
		}
		else{
			if (rot_X==true) euler.x=Mathf.Clamp(euler.x,limite_Dn,limite_Up);
			if (rot_Y==true) euler.y=Mathf.Clamp(euler.y,limite_Dn,limite_Up);
			if (rot_Z==true) euler.z=Mathf.Clamp(euler.z,limite_Dn,limite_Up);
		}

				
		position_haute=false;
			if (rot_X==true && euler.x==limite_Up) position_haute=true;
			if (rot_Y==true && euler.y==limite_Up) position_haute=true;
			if (rot_Z==true && euler.z==limite_Up) position_haute=true;
		
		transform.localEulerAngles=euler;
	
		premier_passage=false;
	}
	
	
	
}
