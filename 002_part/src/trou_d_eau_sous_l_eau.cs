/// <summary>
/// Switches the fog settings and the visible water surface depending on whether this object is
/// above or below waterLevel on the world Y axis. Awake finds the two surface objects by name,
/// copies the scene's current fog into the a fields (above water) and hides the underwater surface.
/// Update then swaps between the a and u (underwater) fog values. It does so only when the object
/// crosses the level, tracked by Below, so RenderSettings is written once per crossing rather than
/// every frame.
/// </summary>
[System.Serializable]
public class trou_d_eau_sous_l_eau : UnityEngine.MonoBehaviour
{
	public float waterLevel;
	public UnityEngine.Color uColor;
	public float uDensity;
	public float uEndFog;
	public float uStartFog;
	public UnityEngine.Color aColor;
	public float aDensity;
	public float aEndFog;
	public float aStartFog;
	public string WaterSurface_Objet_Nom;
	public string UnderWaterSurface_Objet_Nom;
	private UnityEngine.Renderer waterSurface_renderer;
	private UnityEngine.Renderer underwaterSurface_renderer;
	public bool Below;
	public trou_d_eau_sous_l_eau()
	{
		this.uColor = new UnityEngine.Color(1F, 1F, 1F, 1F);
		this.uDensity = 0.05F;
		this.uEndFog = 180.5F;
		this.uStartFog = 5.1F;
		this.aColor = new UnityEngine.Color(1F, 1F, 1F, 1F);
		this.aDensity = 0.008F;
		this.aEndFog = 180.5F;
		// These above-water defaults are replaced in Awake by the scene's own fog settings.
		this.aStartFog = 1.5F;
		this.WaterSurface_Objet_Nom = "Surface_visible";
		this.UnderWaterSurface_Objet_Nom = "Sous_l_eau";
	}
	public virtual void Awake()
	{
		this.waterSurface_renderer = UnityEngine.GameObject.Find(this.WaterSurface_Objet_Nom).renderer;
		this.underwaterSurface_renderer = UnityEngine.GameObject.Find(this.UnderWaterSurface_Objet_Nom).renderer;
		this.aColor = UnityEngine.RenderSettings.fogColor;
		this.aDensity = UnityEngine.RenderSettings.fogDensity;
		this.aStartFog = UnityEngine.RenderSettings.fogStartDistance;
		this.aEndFog = UnityEngine.RenderSettings.fogEndDistance;
		// The underwater surface starts hidden, which matches Below starting as false.
		bool hasUnderwaterRenderer = this.underwaterSurface_renderer != null;
		if (hasUnderwaterRenderer)
		{
			this.underwaterSurface_renderer.enabled = false;
		}
	}
	public virtual void Update()
	{
		// At exactly waterLevel neither branch runs, so the last state holds. With waterLevel 0, a
		// y of 0 keeps whichever fog was last applied.
		bool isAbove = !(this.waterLevel >= transform.position.y);
		if (isAbove && this.Below)
		{
			UnityEngine.RenderSettings.fogDensity = this.aDensity;
			UnityEngine.RenderSettings.fogColor = this.aColor;
			UnityEngine.RenderSettings.fogStartDistance = this.aStartFog;
			UnityEngine.RenderSettings.fogEndDistance = this.aEndFog;
			this.Below = false;
			this.waterSurface_renderer.enabled = true;
			this.underwaterSurface_renderer.enabled = false;
		}
		// Since Below starts false, an object that begins under waterLevel switches to underwater
		// fog on its first Update. One that begins above leaves the scene fog untouched.
		bool isUnder = !(this.waterLevel <= transform.position.y);
		if (isUnder && !this.Below)
		{
			UnityEngine.RenderSettings.fogDensity = this.uDensity;
			UnityEngine.RenderSettings.fogColor = this.uColor;
			UnityEngine.RenderSettings.fogStartDistance = this.uStartFog;
			UnityEngine.RenderSettings.fogEndDistance = this.uEndFog;
			this.Below = true;
			this.waterSurface_renderer.enabled = false;
			this.underwaterSurface_renderer.enabled = true;
		}
	}
}
