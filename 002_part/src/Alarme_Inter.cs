/// <summary>
/// Flips the public Alarme_Active flag each time this object's collider is clicked. On mouse enter,
/// exit and press it calls the Curseur_Gestion_1 component found on the object named
/// Curseur_Objet_Nom.
/// </summary>
[System.Serializable]
public class Alarme_Inter : UnityEngine.MonoBehaviour
{
	public string Curseur_Objet_Nom;
	public bool Alarme_Active;
	public bool Alarme_Fin_Descente;
	private UnityEngine.GameObject curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	private bool son_ON_existe = true;
	public Alarme_Inter()
	{
		this.Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	}
	public virtual void Awake()
	{
		// An object with this name must exist when Awake runs, because its component is fetched on
		// the next line and used by every mouse handler.
		this.curseur_objet = UnityEngine.GameObject.Find(this.Curseur_Objet_Nom);
		this.script_Curseur_Gestion_1 = (Curseur_Gestion_1)this.curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
	}
	public virtual void OnMouseEnter()
	{
		this.script_Curseur_Gestion_1.fnc_curseur_normal();
	}
	public virtual void OnMouseExit()
	{
		this.script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}
	public virtual void OnMouseDown()
	{
		this.script_Curseur_Gestion_1.fnc_curseur_main_fermee();
		// A plain toggle: true becomes false and false becomes true.
		if (this.Alarme_Active == true)
		{
			this.Alarme_Active = false;
		}
		else
		{
			this.Alarme_Active = true;
		}
	}
}
