/*
 * Lets the user push a lever upward by dragging the mouse vertically. When the lever reaches its
 * top, it snaps the wheel's axis (diaphragme_rot_1 on Roue_Principale_Objet) back to the Brivanex
 * angle and sets that script's spot flags directly. The mouse callbacks only switch the cursor and
 * the dragging flag, and Update does the movement each frame. Releasing the button puts the lever
 * back at its rest height.
 */
using UnityEngine;

[System.Serializable]
public class diaphragme_reset_1 : MonoBehaviour
{
	public GameObject Axe_Objet;
	public GameObject Roue_Principale_Objet;
	public float Sensibilite = 1.0f;
	public float Deplacement_Y_Max = 0.35f;
	public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
    public bool Debug_On;
	
	private GameObject curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	private GameObject diaphragme_rot_objet;
	private diaphragme_rot_1 script_diaphragme_rot_1;
	private bool dragging = false;
	private float position_Y_repos;
	private float deplacement_Y_souris;
	private float deplacement_Y_encours;
	
	public virtual void Awake()
	{
		curseur_objet = GameObject.Find(Curseur_Objet_Nom);
		// Both lookups need the named cursor object and the wheel's component to exist when Awake
		// runs, since every later call goes through them.
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		script_diaphragme_rot_1 = (diaphragme_rot_1)Roue_Principale_Objet.GetComponent(typeof(diaphragme_rot_1));
		position_Y_repos = this.transform.localPosition.y;
	}
	public virtual void Start()
	{
		position_Y_repos = this.transform.localPosition.y;
	}
	
	public virtual void OnMouseEnter()
	{
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}
	public virtual void OnMouseExit()
	{
		script_Curseur_Gestion_1.fnc_curseur_normal();
	}
	public virtual void OnMouseDown()
	{
		script_Curseur_Gestion_1.fnc_curseur_main_fermee();
	}
	public virtual void OnMouseDrag()
	{
		script_Curseur_Gestion_1.fnc_curseur_main_fermee();
		dragging = true;
	}
	public virtual void OnMouseUp()
	{
		script_Curseur_Gestion_1.fnc_curseur_normal();
		dragging = false;
			transform.localPosition = new Vector3 (transform.localPosition.x, position_Y_repos, transform.localPosition.z); //retour position initiale
		deplacement_Y_encours = position_Y_repos;
	}
	public virtual void Update () 
	{
	   if (dragging)
	   {
		  deplacement_Y_souris = Input.GetAxis ("Mouse Y") * Sensibilite;
		   if (deplacement_Y_souris >= 0.05f) //Pour ne pas tourner dans le sens horaire : deplacement_X_souris n'est que positif
		   {
			  // Only upward moves of at least 0.05 per frame count, and the running height is
			  // clamped between rest and max: with rest 0 and steps of 0.2 it goes to 0.2, then
			  // 0.4 clamped to 0.35, which triggers the snap.
			  deplacement_Y_encours = Mathf.Clamp (deplacement_Y_encours + deplacement_Y_souris, position_Y_repos, Deplacement_Y_Max); 
			  if (deplacement_Y_encours >= Deplacement_Y_Max)
			  {
				Vector3 vect = Axe_Objet.transform.localEulerAngles;
				vect.y = script_diaphragme_rot_1.Axe_Angle_Y_Brivanex;
				Axe_Objet.transform.localEulerAngles = vect;
				// Writing Axe_Angle_Y_En_Cours keeps the wheel's own Update and the light that
				// follows it in step with the snapped axis.
				script_diaphragme_rot_1.Axe_Angle_Y_En_Cours = script_diaphragme_rot_1.Axe_Angle_Y_Brivanex;
				script_diaphragme_rot_1.Spot_Brivanex_OK = true;
				script_diaphragme_rot_1.Spot_Logo_OK = false;
			  }
			  Vector3 pos = transform.localPosition;
			  pos.y = deplacement_Y_encours;
			  transform.localPosition = pos;
		   }
	   }
	}

}
