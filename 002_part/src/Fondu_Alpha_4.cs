/*
 * Fades material alpha over 1/Vitesse seconds once Lancer_Fade_IN_OUT is set. It goes from 1 to 0
 * when Fade_IN_NOT_OUT is true and from 0 to 1 otherwise, and Awake sets the matching start alpha.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Fondu_Alpha_4 : MonoBehaviour
{
	public float Vitesse;

	public bool Lancer_Fade_IN_OUT;

	public bool Fade_IN_NOT_OUT;

	public bool Debug_On;

	private float alpha;

	private float lerp;

	private float start_time;

	private bool premier_passage;

	public Fondu_Alpha_4()
	{
		this.Vitesse = 1f;
		this.Fade_IN_NOT_OUT = true;
		this.premier_passage = true;
	}

	public virtual void Awake()
	{
		// The start alpha follows Fade_IN_NOT_OUT as it stands at wake-up. Flipping the flag later
		// makes the first fade frame jump.
		if (this.Fade_IN_NOT_OUT)
		{
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 1f);
		}
		else
		{
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0f);
		}
	}

	public virtual void Update()
	{
		if (this.Lancer_Fade_IN_OUT)
		{
			if (this.premier_passage)
			{
				this.start_time = Time.time;
				this.premier_passage = false;
			}
			this.LerpAlpha();
		}
	}

	public virtual void LerpAlpha()
	{
		this.lerp = (Time.time - this.start_time) * this.Vitesse;
		if (this.lerp >= 1f)
		{
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 1);
			this.Lancer_Fade_IN_OUT = false;
			this.premier_passage = true;
		}
		if (this.Fade_IN_NOT_OUT)
		{
			// With Vitesse 1, 0.25 s in gives alpha 0.75. Lerp clamps, so the last frame lands
			// exactly on 0.
			this.alpha = Mathf.Lerp(0f, 1f, 1 - this.lerp);
		}
		else
		{
			this.alpha = Mathf.Lerp(0f, 1f, this.lerp);
		}
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, this.alpha);
	}

	public virtual void Main()
	{
	}
}
