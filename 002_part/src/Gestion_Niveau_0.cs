/*
 * Sets up the current level's spawn data in Awake from the ZD_MODE entry in ZDatabase. It uses
 * entry values for ENT and any unknown mode, exit values for SOR, and saved values for SAV.
 * Sauvegarde_ZD writes the current values under the SAV keys that the SAV branch reads back.
 * OnLevelWasLoaded raises Niveau_0_Charge when level Num_Niveau_0 loads.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Gestion_Niveau_0 : MonoBehaviour
{
	public int Num_Niveau_0;

	public int ZD_ENC_0_Niveau;

	public Vector3 ZD_ENC_0_Position;

	public string ZD_ENC_0_PhotoSav;

	public Texture ZD_ENC_0_LogoScene;

	public int ZD_ENC_0_Nb_Enigmes;

	public Transform ZD_ENT_0_Position_Objet;

	public Transform ZD_SOR_0_Position_Objet;

	public bool Niveau_0_Charge;

	public bool Debug_On;

	private int ZD_ENT_0_Niveau;

	private Vector3 ZD_ENT_0_Position;

	private string ZD_ENT_0_PhotoSav;

	private Texture ZD_ENT_0_LogoScene;

	private int ZD_SOR_0_Niveau;

	private Vector3 ZD_SOR_0_Position;

	private string ZD_SOR_0_PhotoSav;

	private Texture ZD_SOR_0_LogoScene;

	public Gestion_Niveau_0()
	{
		this.ZD_ENC_0_PhotoSav = "xxx";
		this.ZD_ENT_0_Niveau = 1;
		this.ZD_ENT_0_PhotoSav = "xxx";
		this.ZD_SOR_0_Niveau = 1;
		this.ZD_SOR_0_PhotoSav = "xxx";
	}

	public virtual void Awake()
	{
		// Entry and exit positions come from optional marker transforms; an unassigned marker
		// leaves Vector3.zero.
		if (this.ZD_ENT_0_Position_Objet != null)
		{
			this.ZD_ENT_0_Position = this.ZD_ENT_0_Position_Objet.transform.position;
		}
		if (this.ZD_SOR_0_Position_Objet != null)
		{
			this.ZD_SOR_0_Position = this.ZD_SOR_0_Position_Objet.transform.position;
		}
		// Entry and exit share the inspector logo, captured before the mode switch below can
		// overwrite ZD_ENC_0_LogoScene.
		this.ZD_ENT_0_LogoScene = this.ZD_ENC_0_LogoScene;
		this.ZD_SOR_0_LogoScene = this.ZD_ENC_0_LogoScene;
		// Written before the mode is read, so it uses the inspector's ZD_ENC_0_Niveau: a value of
		// 2 gives "Niveau_2".
		ZDatabase.instance.WriteEnc("ZD_Niveau_EnCours", "Niveau_" + this.ZD_ENC_0_Niveau);
		string mode = ZDatabase.instance.ReadEncString("ZD_MODE");
		if (mode == "ENT")
		{
			this.ZD_ENC_0_Niveau = this.ZD_ENT_0_Niveau;
			this.ZD_ENC_0_Position = this.ZD_ENT_0_Position;
			this.ZD_ENC_0_PhotoSav = this.ZD_ENT_0_PhotoSav;
			this.ZD_ENC_0_LogoScene = this.ZD_ENT_0_LogoScene;
		}
		else
		{
			if (mode == "SOR")
			{
				this.ZD_ENC_0_Niveau = this.ZD_SOR_0_Niveau;
				this.ZD_ENC_0_Position = this.ZD_SOR_0_Position;
				this.ZD_ENC_0_PhotoSav = this.ZD_SOR_0_PhotoSav;
				this.ZD_ENC_0_LogoScene = this.ZD_SOR_0_LogoScene;
			}
			else
			{
				if (mode == "SAV")
				{
					this.ZD_ENC_0_Niveau = ZDatabase.instance.ReadEncInt("ZD_SAV_0_Niveau", this.ZD_ENC_0_Niveau);
					this.ZD_ENC_0_Position = ZDatabase.instance.ReadEncVector3("ZD_SAV_0_Position");
					this.ZD_ENC_0_PhotoSav = ZDatabase.instance.ReadEncString("ZD_SAV_0_PhotoSav");
					this.ZD_ENC_0_LogoScene = ZDatabase.instance.ReadTexture2D("ZD_SAV_0_LogoScene");
				}
				else
				{
					// Any other mode string falls back to the entry values, whose level is fixed
					// at 1 by the constructor.
					this.ZD_ENC_0_Niveau = this.ZD_ENT_0_Niveau;
					this.ZD_ENC_0_Position = this.ZD_ENT_0_Position;
					this.ZD_ENC_0_PhotoSav = this.ZD_ENT_0_PhotoSav;
					this.ZD_ENC_0_LogoScene = this.ZD_ENT_0_LogoScene;
				}
			}
		}
	}

	public virtual void Sauvegarde_ZD()
	{
		ZDatabase.instance.WriteEnc("ZD_SAV_0_Niveau", this.ZD_ENC_0_Niveau);
		ZDatabase.instance.WriteEnc("ZD_SAV_0_Position", this.ZD_ENC_0_Position);
		ZDatabase.instance.WriteEnc("ZD_SAV_0_PhotoSav", this.ZD_ENC_0_PhotoSav);
		// The logo is stored through an as Texture2D cast, so a Texture of another type is written
		// as null.
		ZDatabase.instance.Write("ZD_SAV_0_LogoScene", this.ZD_ENC_0_LogoScene as Texture2D);
	}

	public virtual void OnLevelWasLoaded(int level)
	{
		// The flag only ever turns true here; nothing in this class clears it.
		if (level == this.Num_Niveau_0)
		{
			this.Niveau_0_Charge = true;
		}
	}

	public virtual void Main()
	{
	}
}
