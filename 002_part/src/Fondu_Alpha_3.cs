/*
 * Fades material alpha from 0 to 1 once something sets Lancer. When it is tied to a scroll bar
 * rather than a credits object, it sets that bar's Lancer_Barre at full opacity. Awake picks the
 * partner: an assigned Generique_Objet wins, otherwise the Barre_Defilante_1 on
 * Barre_Defilante_Objet is used.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Fondu_Alpha_3 : MonoBehaviour
{
	public bool Clignote;

	public float Clignote_Duration;

	public float Vitesse;

	public bool Lancer;

	public GameObject Barre_Defilante_Objet;

	public GameObject Generique_Objet;

	private float alpha;

	private float lerp;

	private float start_time;

	private bool premier_passage;

	private Barre_Defilante_1 script_Barre_Defilante_1;

	private Generique_1 script_Generique_1;

	private bool Barre_Defilante_NOT_Generique;

	public Fondu_Alpha_3()
	{
		this.Clignote_Duration = 1f;
		this.Vitesse = 1f;
		this.premier_passage = true;
		this.Barre_Defilante_NOT_Generique = true;
	}

	public virtual void Awake()
	{
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0f);
		// When Generique_Objet is unassigned, Barre_Defilante_Objet must be assigned, since
		// GetComponent is called on it directly.
		if (this.Generique_Objet == null)
		{
			this.script_Barre_Defilante_1 = ((Barre_Defilante_1)this.Barre_Defilante_Objet.GetComponent(typeof(Barre_Defilante_1)));
			this.Barre_Defilante_NOT_Generique = true;
		}
		else
		{
			this.script_Generique_1 = ((Generique_1)this.Generique_Objet.GetComponent(typeof(Generique_1)));
			this.Barre_Defilante_NOT_Generique = false;
		}
	}

	public virtual void Update()
	{
		// Awake leaves Lancer false, so the fade waits for an outside trigger or the inspector.
		if (this.Lancer)
		{
			if (this.premier_passage)
			{
				this.start_time = Time.time;
				this.premier_passage = false;
			}
			this.lerpAlpha();
		}
	}

	public virtual void lerpAlpha()
	{
		if (this.Clignote)
		{
			this.lerp = Mathf.PingPong(Time.time, this.Clignote_Duration) / this.Clignote_Duration;
		}
		else
		{
			// With Vitesse 0.5 the fade reaches full opacity after 2 s.
			this.lerp = (Time.time - this.start_time) * this.Vitesse;
			if (this.lerp >= 1f)
			{
				this.Lancer = false;
				this.premier_passage = true;
				// In credits mode, or with Clignote set, reaching full opacity starts nothing.
				if (this.Barre_Defilante_NOT_Generique)
				{
					this.script_Barre_Defilante_1.Lancer_Barre = true;
				}
			}
		}
		this.alpha = Mathf.Lerp(0f, 1f, this.lerp);
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, this.alpha);
	}

	public virtual void Main()
	{
	}
}
