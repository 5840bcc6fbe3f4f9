/*
 * Turns a wheel's parent object around Y as the mouse drags horizontally, playing a rotation sound
 * whose pitch follows drag speed. The current angle lives in Axe_Angle_Y_En_Cours, which
 * diaphragme_reset_1 can overwrite and diaphragme_rot_lumiere_1 reads every frame. After each
 * release, Update checks once whether the angle sits near the Brivanex or Logo angle and sets the
 * matching spot flag.
 */
using UnityEngine;

[System.Serializable]
public class diaphragme_rot_1 : MonoBehaviour
{
	public GameObject Parent_Objet;
	public float Axe_Angle_Y_Brivanex = 327.8f;
	public float Axe_Angle_Y_Logo = 327.8f;
	public float Limite_Angle_Sup = 2.0f;
	public float Limite_Angle_Inf = 2.0f;
	public float Sensibilite = 3.0f;
	private float angle_X_souris;
	private Vector3 euler = new Vector3(); //pour recuperer l'angle en cours avant modif
	public AudioClip Son_Rotation;
	private GameObject curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	public float Angle_X_Souris_Min = 0.5f;  //Derniere valeur angle_X_souris en rotation
	public float Angle_X_Max = 7.0f; //Valeur maxi de l'angle 
	private bool pas_de_son = true; //modif S151014
	private bool dragging = false;
	/// <summary>
	/// True once the spot check has run for the current release; any drag clears it so the next
	/// idle frame tests again.
	/// </summary>
	private bool dragging_false_teste_angle_ok = false;
	private float pitch;
	public float Pitch_Max = 1.8f; //vitesse maxi du son
	public float Pitch_Min = 0.8f; //et mini

    public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
    public bool Spot_Brivanex_OK = false;
    public bool Spot_Logo_OK = false;
    public float Axe_Angle_Y_En_Cours;
    public bool Debug_On;
    public virtual void Awake()
    {
        Vector3 vect = Parent_Objet.transform.localEulerAngles;
        vect.y = Axe_Angle_Y_Brivanex;
        Parent_Objet.transform.localEulerAngles = vect;

        Axe_Angle_Y_En_Cours = Axe_Angle_Y_Brivanex;

        Spot_Logo_OK = false; //test de section pour voyants S301014
        Spot_Brivanex_OK = true; //test de section pour voyants S301014

        dragging_false_teste_angle_ok = true;

        // Without a clip, pas_de_son stays true and Update never starts playback.
        if (Son_Rotation != null) //modif S151014
        {
            pas_de_son = false; 
			audio.clip = Son_Rotation;
        }

       //valeur initiales
        curseur_objet = GameObject.Find(Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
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
		dragging_false_teste_angle_ok = false; //pour re tester le angle_en_cours apres un relachement
	}
	public virtual void OnMouseUp()
	{
		dragging = false;
		audio.Stop(); //bruit rotation
	}
	public virtual void Update () //Phase 2
	{
		if (dragging == false) //la roue n'est pas en rotation
		{
		  if (dragging_false_teste_angle_ok == false) //on teste pour savoir si le Spot_Brivanex_OK ou Spot_Logo
		   {
			  Spot_Brivanex_OK = false;
			  Spot_Logo_OK = false;
			  // The window runs from target minus Limite_Angle_Inf to target plus
			  // Limite_Angle_Sup, so 327.8 with 2 and 2 gives 325.8 to 329.8. The angle is kept
			  // within 0 to 360, so a full extra turn lands on the same target. Brivanex is tested
			  // first, so with the equal default angles it always wins.
			  if ((Axe_Angle_Y_En_Cours <= Axe_Angle_Y_Brivanex + Limite_Angle_Sup) && (Axe_Angle_Y_En_Cours >= Axe_Angle_Y_Brivanex - Limite_Angle_Inf))
			  {
				Spot_Brivanex_OK = true;
			  }else{
				if ((Axe_Angle_Y_En_Cours <= Axe_Angle_Y_Logo + Limite_Angle_Sup) && (Axe_Angle_Y_En_Cours >= Axe_Angle_Y_Logo - Limite_Angle_Inf))
				{
				 Spot_Logo_OK = true; 
				} 
			  }
			dragging_false_teste_angle_ok = true;
		   }
		}else{
			angle_X_souris = Input.GetAxis ("Mouse X") * Sensibilite; //angle en degre par rapport a la souris
			// Dragging the mouse right gives a positive delta and lowers the angle.
			Axe_Angle_Y_En_Cours = Mathf.Repeat(Axe_Angle_Y_En_Cours - angle_X_souris, 360f);        //angle en degre en cours
			// Pitch is the delta over Angle_X_Max, then clamped: 3 degrees gives 0.43, raised to
			// 0.8, and 14 degrees gives 2, cut to 1.8.
			pitch = Mathf.Clamp(angle_X_souris / Angle_X_Max, Pitch_Min, Pitch_Max);  //variation du bruit grace a la variable angle
			audio.pitch = pitch;
			// The sound only starts on a rightward move of at least Angle_X_Souris_Min degrees in
			// one frame, and is not restarted while already playing.
			if (audio.isPlaying == false && pas_de_son == false && (angle_X_souris >= Angle_X_Souris_Min))  //on ne joue le bruit que s'il y en a un
					audio.Play();
            Vector3 vect = Parent_Objet.transform.localEulerAngles;
            vect.y = Axe_Angle_Y_En_Cours;
            Parent_Objet.transform.localEulerAngles = vect;
		}
	}
}
