/*
 * Fades material alpha from 0 to 1 at Vitesse per second from wake-up, then loads the level named
 * Nom_Niveau_Suivant. With Clignote set it pulses instead and never completes, so no level loads.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Fondu_Alpha_2 : MonoBehaviour
{
	public bool Clignote;

	public float Clignote_Duration;

	public float Vitesse;

	public bool Lancer;

	public string Nom_Niveau_Suivant;

	private float alpha;

	private float lerp;

	private float start_time;

	private bool premier_passage;

	public Fondu_Alpha_2()
	{
		this.Clignote_Duration = 1f;
		this.Vitesse = 1f;
		this.Nom_Niveau_Suivant = string.Empty;
		this.premier_passage = true;
	}

	public virtual void Awake()
	{
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0f);
		// Setting Lancer here starts the fade on the first frame, with alpha already at 0.
		this.Lancer = true;
	}

	public virtual void Update()
	{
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
			this.lerp = (Time.time - this.start_time) * this.Vitesse;
			if (this.lerp >= 1f)
			{
				this.Lancer = false;
				this.premier_passage = true;
				// The load is requested on the frame lerp reaches 1, and this frame's alpha is
				// still written below. Nom_Niveau_Suivant must name a level in the build.
				Application.LoadLevel(this.Nom_Niveau_Suivant);
			}
		}
		this.alpha = Mathf.Lerp(0f, 1f, this.lerp);
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, this.alpha);
	}

	public virtual void Main()
	{
	}
}
