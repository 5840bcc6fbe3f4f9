/*
 * Sets up the starting state for level 2, which has a single puzzle flag and world positions
 * without rotations. Awake captures the entry and exit anchor positions and copies the inspector
 * logo into both presets. It then stores "Niveau_2" as the level in progress and loads a preset
 * chosen by ZD_MODE: the entry preset, the exit preset, or the saved ZD_SAV_2_ values.
 * Sauvegarde_ZD writes the current ZD_ENC_2_ fields back under those same keys.
 */
using System;
using UnityEngine;

[Serializable]
public class Gestion_Niveau_2 : MonoBehaviour
{
	/// <summary>
	/// The constructor does not set this field, so it is 0 unless it is set in the inspector.
	/// </summary>
	public int Num_Niveau_2;

	public int ZD_ENC_2_Niveau;

	public Vector3 ZD_ENC_2_Position;

	public string ZD_ENC_2_PhotoSav;

	public Texture ZD_ENC_2_LogoScene;

	public int ZD_ENC_2_Nb_Enigmes;

	public bool ZD_ENC_2_Enigme_1;

	public Transform ZD_ENT_2_Position_Objet;

	private int ZD_ENT_2_Niveau;

	private Vector3 ZD_ENT_2_Position;

	private string ZD_ENT_2_PhotoSav;

	private Texture ZD_ENT_2_LogoScene;

	private bool ZD_ENT_2_Enigme_1;

	public Transform ZD_SOR_2_Position_Objet;

	private int ZD_SOR_2_Niveau;

	private Vector3 ZD_SOR_2_Position;

	private string ZD_SOR_2_PhotoSav;

	private Texture ZD_SOR_2_LogoScene;

	private bool ZD_SOR_2_Enigme_1;

	public bool Niveau_2_Charge;

	public bool Debug_On;

	/// <summary>
	/// The entry preset leaves the puzzle unsolved through the default false, while the exit preset
	/// marks it solved. Both photo entries start as "xxx".
	/// </summary>
	public Gestion_Niveau_2()
	{
		ZD_ENC_2_Niveau = 2;
		ZD_ENC_2_PhotoSav = "xxx";
		ZD_ENC_2_Nb_Enigmes = 1;
		ZD_ENT_2_Niveau = 2;
		ZD_ENT_2_PhotoSav = "xxx";
		ZD_SOR_2_Niveau = 2;
		ZD_SOR_2_PhotoSav = "xxx";
		ZD_SOR_2_Enigme_1 = true;
	}

	public virtual void Awake()
	{
		if (ZD_ENT_2_Position_Objet != null)
		{
			ZD_ENT_2_Position = ZD_ENT_2_Position_Objet.transform.position;
		}
		if (ZD_SOR_2_Position_Objet != null)
		{
			ZD_SOR_2_Position = ZD_SOR_2_Position_Objet.transform.position;
		}
		// This must run before the mode switch, so that the ENT and SOR presets carry the
		// inspector logo rather than null.
		ZD_ENT_2_LogoScene = ZD_ENC_2_LogoScene;
		ZD_SOR_2_LogoScene = ZD_ENC_2_LogoScene;
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_Niveau_EnCours", "Niveau_" + ZD_ENC_2_Niveau);
		string mode = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_MODE");
		if (mode != null)
		{
			if (mode == "ENT")
			{
				ZD_ENC_2_Niveau = ZD_ENT_2_Niveau;
				ZD_ENC_2_Position = ZD_ENT_2_Position;
				ZD_ENC_2_PhotoSav = ZD_ENT_2_PhotoSav;
				ZD_ENC_2_LogoScene = ZD_ENT_2_LogoScene;
				ZD_ENC_2_Enigme_1 = ZD_ENT_2_Enigme_1;
				return;
			}
			if (mode == "SOR")
			{
				ZD_ENC_2_Niveau = ZD_SOR_2_Niveau;
				ZD_ENC_2_Position = ZD_SOR_2_Position;
				ZD_ENC_2_PhotoSav = ZD_SOR_2_PhotoSav;
				ZD_ENC_2_LogoScene = ZD_SOR_2_LogoScene;
				ZD_ENC_2_Enigme_1 = ZD_SOR_2_Enigme_1;
				return;
			}
			if (mode == "SAV")
			{
				// The current values serve as fallbacks, so a missing key keeps the level at 2 and
				// leaves the flag unchanged. The position and photo reads take no fallback.
				ZD_ENC_2_Niveau = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_2_Niveau", ZD_ENC_2_Niveau);
				ZD_ENC_2_Position = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZD_SAV_2_Position");
				ZD_ENC_2_PhotoSav = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_SAV_2_PhotoSav");
				ZD_ENC_2_LogoScene = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_2_LogoScene");
				ZD_ENC_2_Enigme_1 = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_SAV_2_Enigme_1", ZD_ENC_2_Enigme_1);
				return;
			}
		}
		ZD_ENC_2_Niveau = ZD_ENT_2_Niveau;
		ZD_ENC_2_Position = ZD_ENT_2_Position;
		ZD_ENC_2_PhotoSav = ZD_ENT_2_PhotoSav;
		ZD_ENC_2_LogoScene = ZD_ENT_2_LogoScene;
		ZD_ENC_2_Enigme_1 = ZD_ENT_2_Enigme_1;
	}

	public virtual void Sauvegarde_ZD()
	{
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_2_Niveau", ZD_ENC_2_Niveau);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_2_Position", ZD_ENC_2_Position);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_2_PhotoSav", ZD_ENC_2_PhotoSav);
		// The as cast gives null when the logo is not a Texture2D.
		MonoSingleton<ZDatabase>.instance.Write("ZD_SAV_2_LogoScene", ZD_ENC_2_LogoScene as Texture2D);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_2_Enigme_1", ZD_ENC_2_Enigme_1);
	}

	public virtual void OnLevelWasLoaded(int level)
	{
		// With the default 0, this fires for scene 0 unless Num_Niveau_2 is set.
		if (level == Num_Niveau_2)
		{
			Niveau_2_Charge = true;
		}
	}

	public virtual void Main()
	{
	}
}
