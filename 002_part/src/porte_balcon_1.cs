/*
 * Swings a door and its handle from their starting rotations to the rotations of two target
 * objects and then back again, playing a sound as the outward swing begins. Awake finds the four
 * scene objects by name, plus the door's AudioSource, the cursor manager and the
 * switch_collider_balcon_1 component on Frst_Person_Objet; Start records the start and end local
 * Euler angles. A click arms the sequence only while no swing is running and Sur_Seuil_Porte is
 * true. Update then runs the outward phase until both y angles reach their targets, then the
 * return phase until both are back, which clears activer_en_cours so another click is accepted.
 * Only the y component is driven; x and z keep their current values.
 */
using UnityEngine;

[System.Serializable]
public class porte_balcon_1 : MonoBehaviour
{
public string Porte_Objet_Nom = "p_grande_tour_porte_porte";
public string Porte_Arrivee_Objet_Nom = "p_grande_tour_porte_arrivee";
public string Poignee_Objet_Nom = "p_grande_tour_porte_poignee";
public string Poignee_Arrivee_Objet_Nom = "p_grande_tour_porte_poignee_arrivee";
public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";
public AudioClip Porte_Son;
	
/// <summary>
/// Length in seconds of each phase, outward and back; the interpolation fraction is elapsed time
/// divided by this, so a value of 2 makes each swing take two seconds.
/// </summary>
public float Duree_s = 1;

public GameObject Frst_Person_Objet;
public bool Debug_On;
	
GameObject porte_objet;
GameObject porte_arrivee_objet;
GameObject poignee_objet;
GameObject poignee_arrivee_objet;
	
Vector3 startPoint_Position;
Vector3 endPoint_Position;
Vector3 startPoint_Angle;
Vector3 endPoint_Angle;
Vector3 startPoint_poignee_Angle;
Vector3 endPoint_poignee_Angle;
float startTime;
	
bool activer;
bool activer_en_cours;
bool en_place_1;
bool en_place_2;
bool en_place_3;
bool en_place_4;
/// <summary>
/// Marks the first frame of a phase so that frame stamps startTime; it is set true again when the
/// outward phase ends or a click arms the sequence.
/// </summary>
bool premier_passage = true;

AudioSource source_porte_son;

Vector3 rotation_encours;
Vector3 rotation_poignee_encours;

GameObject curseur_gestion_objet;
Curseur_Gestion_1  script_Curseur_Gestion_1;
switch_collider_balcon_1 script_switch_collider_balcon_1;
	
	public virtual void Awake() 
	{
		porte_objet = GameObject.Find(Porte_Objet_Nom);
		porte_arrivee_objet = GameObject.Find(Porte_Arrivee_Objet_Nom);
		poignee_objet = GameObject.Find(Poignee_Objet_Nom);
		poignee_arrivee_objet = GameObject.Find(Poignee_Arrivee_Objet_Nom);
		
		source_porte_son = (AudioSource)porte_objet.GetComponent(typeof(AudioSource));
		source_porte_son.audio.clip = Porte_Son;
	
		curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
		
		script_switch_collider_balcon_1 = (switch_collider_balcon_1)Frst_Person_Objet.GetComponent(typeof(switch_collider_balcon_1));
	}
	
	public virtual void Start()
	{		
		startPoint_Angle = porte_objet.transform.localEulerAngles;
		endPoint_Angle = porte_arrivee_objet.transform.localEulerAngles;
		
		startPoint_poignee_Angle = poignee_objet.transform.localEulerAngles;
		endPoint_poignee_Angle = poignee_arrivee_objet.transform.localEulerAngles;
	}
	 
	public virtual void OnMouseDown()
	{
		 
		// Ignores clicks while a swing is running or while the player is not on the threshold as
		// reported by switch_collider_balcon_1.
		if(activer_en_cours == false &&  script_switch_collider_balcon_1.Sur_Seuil_Porte == true) 
		{
			activer_en_cours = true;
			// Clearing both phase flags and premier_passage restarts the cycle from the outward
			// phase with a fresh start time.
			en_place_1 =false;
			en_place_2 = false;
			premier_passage = true;
			activer = true;
		}
	}
	

	public virtual void OnMouseEnter()
	{
		script_Curseur_Gestion_1.fnc_curseur_normal();
	}
	
	public virtual void OnMouseExit()
	{
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}
	
	public virtual void Update() 
	{
		if(activer == true &&    !en_place_1  &&  !en_place_2 ) 
		{
			if(premier_passage == true)
			{
				startTime = Time.time;
				premier_passage= false;
				source_porte_son.Play();
			}
			
			// Vector3.Lerp clamps the fraction to 0..1, so after Duree_s seconds the value holds
			// at the end angle; with Duree_s = 1, 0.5 s in gives the midpoint.
			rotation_encours = Vector3.Lerp(startPoint_Angle, endPoint_Angle, (Time.time-startTime)/Duree_s);
			rotation_poignee_encours = Vector3.Lerp(startPoint_poignee_Angle, endPoint_poignee_Angle, (Time.time-startTime)/Duree_s);
			
        	
			Vector3 angles_porte = porte_objet.transform.localEulerAngles;
			angles_porte.y = rotation_encours.y;
			porte_objet.transform.localEulerAngles = angles_porte;
			
			Vector3 angles_poignee = poignee_objet.transform.localEulerAngles;
			angles_poignee.y = rotation_poignee_encours.y;
			poignee_objet.transform.localEulerAngles = angles_poignee;
			
			
			// The door and the handle must both reach their target y before the return phase
			// starts; premier_passage is re-armed so that phase takes its own startTime.
			if(porte_objet.transform.localEulerAngles.y >= endPoint_Angle.y)
				if(poignee_objet.transform.localEulerAngles.y >= endPoint_poignee_Angle.y) 
			{
				en_place_1 = true;
				premier_passage = true;
			}
			
		}		
		// Return phase: the same interpolation run from the end angles back to the start angles,
		// with no sound.
		if(activer == true && en_place_1 == true &&  !en_place_2)
		{
		if(premier_passage == true)
			{
				startTime = Time.time;
				premier_passage= false;
			}
			
			rotation_encours = Vector3.Lerp(endPoint_Angle, startPoint_Angle, (Time.time-startTime)/Duree_s);
			rotation_poignee_encours = Vector3.Lerp(endPoint_poignee_Angle, startPoint_poignee_Angle, (Time.time-startTime)/Duree_s);
			
			
			Vector3 angles_porte_2 = porte_objet.transform.localEulerAngles;
			angles_porte_2.y = rotation_encours.y;
			porte_objet.transform.localEulerAngles = angles_porte_2;
			
			Vector3 angles_poignee_2 = poignee_objet.transform.localEulerAngles;
			angles_poignee_2.y = rotation_poignee_encours.y;
			poignee_objet.transform.localEulerAngles = angles_poignee_2;
			
			// With both flags now true neither branch runs, and clearing activer_en_cours lets
			// OnMouseDown arm another cycle.
			if(porte_objet.transform.localEulerAngles.y <= startPoint_Angle.y)
				if(poignee_objet.transform.localEulerAngles.y <= startPoint_poignee_Angle.y) 
			{
				en_place_2 = true;
				activer_en_cours = false;
			}
			
		}
		
	}
	
}
