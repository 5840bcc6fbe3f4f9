/*
 * Copies Generique_Source.isPlaying into Generique_IsPlaying each frame until it first reads
 * false, after which the flag stays false and the source is no longer polled.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Generique_1 : MonoBehaviour
{
	public AudioSource Generique_Source;

	public bool Generique_IsPlaying;

	public Generique_1()
	{
		this.Generique_IsPlaying = true;
	}

	public virtual void Update()
	{
		if (this.Generique_IsPlaying)
		{
			this.Generique_IsPlaying = this.Generique_Source.isPlaying;
		}
	}

	public virtual void Main()
	{
	}
}
