/// <summary>
/// Switches between a close-up alarm camera and the first-person camera when this object is
/// clicked. It does this by swapping their depths between 100 and 0, so the higher one renders on
/// top. While the close-up is shown, the look sensitivities on rst_Pers_Objet and
/// rst_Pers_Cam_Objet are set to zero. They are restored from values cached in Start when the view
/// returns. Awake finds the components, Start reads the sensitivities, and each click refits the
/// alarm camera's viewport through Alarmes_CamRect_1.Start before switching.
/// </summary>
[System.Serializable]
public class Alarmes_gros_plan : UnityEngine.MonoBehaviour
{
	public string Curseur_Objet_Nom;
	public UnityEngine.GameObject rst_Pers_Objet;
	public UnityEngine.GameObject rst_Pers_Cam_Objet;
	public UnityEngine.Camera Camera_Alarmes;
	private UnityEngine.GameObject curseur_objet;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	private bool Alarmes_visibles;
	private Alarmes_CamRect_1 script_Alarmes_CamRect_1;
	private MouseLook_Dorberex script_FirstPerso_MouseLook;
	private MouseLook_Dorberex script_camera_frstpers_MouseLook;
	/// <summary>
	/// These hold the sensitivities read once in Start, and they are what gets restored. Any change
	/// made to the look components after Start is overwritten when the close-up closes.
	/// </summary>
	private float FirstPerso_sensitivityX;
	private float FirstPerso_sensitivityY;
	private float CamFrstperso_sensitivityX;
	private float CamFrstperso_sensitivityY;
	public Alarmes_gros_plan()
	{
		this.Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	}
	public virtual void Awake()
	{
		this.curseur_objet = UnityEngine.GameObject.Find(this.Curseur_Objet_Nom);
		this.script_Curseur_Gestion_1 = (Curseur_Gestion_1)this.curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
		this.script_Alarmes_CamRect_1 = (Alarmes_CamRect_1)this.Camera_Alarmes.GetComponent(typeof(Alarmes_CamRect_1));
		this.script_FirstPerso_MouseLook = (MouseLook_Dorberex)this.rst_Pers_Objet.GetComponent(typeof(MouseLook_Dorberex));
		this.script_camera_frstpers_MouseLook = (MouseLook_Dorberex)this.rst_Pers_Cam_Objet.GetComponent(typeof(MouseLook_Dorberex));
	}
	public virtual void Start()
	{
		// Reading these before any click caches the scene's own values rather than the zeros
		// written while the close-up is open.
		this.FirstPerso_sensitivityX = this.script_FirstPerso_MouseLook.sensitivityX;
		this.FirstPerso_sensitivityY = this.script_FirstPerso_MouseLook.sensitivityY;
		this.CamFrstperso_sensitivityX = this.script_camera_frstpers_MouseLook.sensitivityX;
		this.CamFrstperso_sensitivityY = this.script_camera_frstpers_MouseLook.sensitivityY;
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
		// Refitting on every click picks up any change in screen size since the last one.
		this.script_Alarmes_CamRect_1.Start();
		// Only a depth of exactly 100 counts as shown. Any other starting depth, such as 0 or 1,
		// makes the first click open the close-up.
		bool closeUpShown = this.Camera_Alarmes.depth == 100;
		if (closeUpShown)
		{
			this.Camera_Alarmes.depth = 0;
			((UnityEngine.Camera)this.rst_Pers_Cam_Objet.GetComponent(typeof(UnityEngine.Camera))).depth = 100;
			this.Valide_Sensibilite_FrstPerso_FrstCam();
		}
		else
		{
			this.Camera_Alarmes.depth = 100;
			((UnityEngine.Camera)this.rst_Pers_Cam_Objet.GetComponent(typeof(UnityEngine.Camera))).depth = 0;
			this.Devalide_Sensibilite_FrstPerso_FrsCam();
		}
	}
	public virtual void Valide_Sensibilite_FrstPerso_FrstCam()
	{
		this.script_FirstPerso_MouseLook.sensitivityX = this.FirstPerso_sensitivityX;
		this.script_FirstPerso_MouseLook.sensitivityY = this.FirstPerso_sensitivityY;
		this.script_camera_frstpers_MouseLook.sensitivityX = this.CamFrstperso_sensitivityX;
		this.script_camera_frstpers_MouseLook.sensitivityY = this.CamFrstperso_sensitivityY;
	}
	public virtual void Devalide_Sensibilite_FrstPerso_FrsCam()
	{
		// Zeroing the sensitivities instead of disabling the components keeps them active, so
		// Valide_Sensibilite_FrstPerso_FrstCam can simply write the cached values back.
		this.script_FirstPerso_MouseLook.sensitivityX = 0;
		this.script_FirstPerso_MouseLook.sensitivityY = 0;
		this.script_camera_frstpers_MouseLook.sensitivityX = 0;
		this.script_camera_frstpers_MouseLook.sensitivityY = 0;
	}
}
