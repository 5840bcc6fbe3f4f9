/*
 * Makes the spotlight copy the wheel's current Y angle. Awake finds the wheel by name, Start
 * applies Spot_Angle_Y_Brivanex, and Update copies Axe_Angle_Y_En_Cours whenever it differs from
 * the last value applied.
 */
using UnityEngine;

[System.Serializable]
public class diaphragme_rot_lumiere_1 : MonoBehaviour
{

    public string Roue_Principale_Objet_Nom = "roue_principale";
    public float Spot_Angle_Y_Brivanex = 327.8f;
    public bool Debug_On;
	
	private GameObject roue_principale_objet;
	private diaphragme_rot_1 script_diaphragme_rot_1;
	private float spot_angle_Y_encours;
	private float spot_angle_Y_precedent;
	
	public virtual void Awake()
	{
		roue_principale_objet = GameObject.Find(Roue_Principale_Objet_Nom);
		script_diaphragme_rot_1 = (diaphragme_rot_1)roue_principale_objet.GetComponent(typeof(diaphragme_rot_1));
	}
	public virtual void Start()
	{
        Vector3 vect = transform.localEulerAngles;
        vect.y = Spot_Angle_Y_Brivanex;
        transform.localEulerAngles = vect;
	}
	public virtual void Update()
	{
		spot_angle_Y_encours = script_diaphragme_rot_1.Axe_Angle_Y_En_Cours;
		
		// spot_angle_Y_precedent starts at 0, so the first Update replaces the Start angle unless
		// the wheel's angle is exactly 0.
		if (spot_angle_Y_precedent != spot_angle_Y_encours)
		{
            Vector3 vect = transform.localEulerAngles;
            vect.y = spot_angle_Y_encours;
            transform.localEulerAngles = vect;
			spot_angle_Y_precedent = spot_angle_Y_encours;
		}		
	}

}
