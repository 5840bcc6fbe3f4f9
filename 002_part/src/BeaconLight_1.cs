/*
 * Spins a child named "reflektor" around its local Y axis and switches its renderers and light on
 * or off. Update reapplies Allumer_NOT_Eteindre_Gyro only when it differs from the last applied
 * state.
 */
using UnityEngine;
using System;

[Serializable()]
public class BeaconLight_1 : MonoBehaviour
{

	public float Vitesse = 450.0f;

	public bool Lancer_Gyro = true;
	public bool Allumer_NOT_Eteindre_Gyro = true;
	private GameObject reflektor;
	private float angle;
	private bool est_lance;
	private bool est_eteind_NOT_allume = true;
	private Light reflektor_light;
	private Renderer[] reflektor_renderers;
	private int int_i;
	private int int_renderer_total;

	public void Awake()
	{
		// Awake throws if there is no direct child named "reflektor".
		reflektor = transform.Find("reflektor").gameObject;
		angle = 0;
		reflektor_light = (Light)reflektor.GetComponentInChildren(typeof(Light));
	}
	
	public void Start ()
	{
		reflektor_renderers = reflektor.GetComponentsInChildren<Renderer>();
		// This holds the last index, hence the <= in the loop below.
		int_renderer_total = reflektor_renderers.Length - 1;
		
	}
	
	// ACTUALISER TOUTES LES IMAGES ///
	public void Update()
	{
		if(Lancer_Gyro == true)
		{
			// The angle grows by Vitesse degrees per second, for example 450 × 0.02 s = 9° per
			// frame at 50 fps.
			angle += Time.deltaTime * Vitesse;
			reflektor.transform.localEulerAngles = new Vector3(0, angle, 0);
		}
		// est_eteind_NOT_allume stores "off", so equality with the wanted "on" means a mismatch;
		// both start true, so the first Update switches everything on.
		if(Allumer_NOT_Eteindre_Gyro == est_eteind_NOT_allume)  
		// si différent, il faut updater
		{
			int_i = 0;
			for (int_i = 0; int_i <= int_renderer_total; int_i++)
			{
				reflektor_renderers[int_i].enabled = Allumer_NOT_Eteindre_Gyro;
			}
			
			reflektor_light.enabled = Allumer_NOT_Eteindre_Gyro;
			est_eteind_NOT_allume = !Allumer_NOT_Eteindre_Gyro;
		}
	}
}
