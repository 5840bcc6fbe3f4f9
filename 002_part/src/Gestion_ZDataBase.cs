/*
 * Keeps the level-1 state and switches it between entry, exit and saved presets through ZDatabase.
 * Main copies the world positions of the entry and exit anchors, plus the current logo, into the
 * two presets. Application_Mode_ZD reads ZD_MODE and copies either one preset or the saved
 * ZD_SAV_1_ values into the ZD_ENC_1_ fields. Sauvegarde_ZD writes those fields back under the
 * same keys, so the three methods share state only through these fields and the database.
 */
using System;
using UnityEngine;

[Serializable]
public class Gestion_ZDataBase : MonoBehaviour
{
	public int ZD_ENC_1_Niveau;

	/// <summary>
	/// Each ZD_TYP_1_ field holds a type tag set in the constructor: int, v3, str, tex or boo, one
	/// for each current field.
	/// </summary>
	private string ZD_TYP_1_Niveau;

	public Vector3 ZD_ENC_1_Position;

	private string ZD_TYP_1_Position;

	public string ZD_ENC_1_PhotoSav;

	private string ZD_TYP_1_PhotoSav;

	public Texture ZD_ENC_1_LogoScene;

	private string ZD_TYP_1_LogoScene;

	public bool ZD_ENC_1_ChaineSortie;

	private string ZD_TYP_1_ChaineSortie;

	public Transform ZD_ENT_1_Position_Objet;

	private int ZD_ENT_1_Niveau;

	private Vector3 ZD_ENT_1_Position;

	private string ZD_ENT_1_PhotoSav;

	private Texture ZD_ENT_1_LogoScene;

	private bool ZD_ENT_1_ChaineSortie;

	public Transform ZD_SOR_1_Position_Objet;

	private int ZD_SOR_1_Niveau;

	public Vector3 ZD_SOR_1_Position;

	private string ZD_SOR_1_PhotoSav;

	private Texture ZD_SOR_1_LogoScene;

	private bool ZD_SOR_1_ChaineSortie;

	public Gestion_ZDataBase()
	{
		ZD_ENC_1_Niveau = 1;
		ZD_ENC_1_PhotoSav = "xxx";
		ZD_TYP_1_Niveau = "int";
		ZD_TYP_1_Position = "v3";
		ZD_TYP_1_PhotoSav = "str";
		ZD_TYP_1_LogoScene = "tex";
		ZD_TYP_1_ChaineSortie = "boo";
		ZD_ENT_1_Niveau = 1;
		ZD_ENT_1_PhotoSav = "xxx";
		ZD_SOR_1_Niveau = 1;
		ZD_SOR_1_PhotoSav = "xxx";
		ZD_SOR_1_ChaineSortie = true;
	}

	public virtual void Application_Mode_ZD()
	{
		// The mode is read with ReadString, not with the Enc readers used for the saved values.
		string mode = MonoSingleton<ZDatabase>.instance.ReadString("ZD_MODE");
		if (mode != null)
		{
			if (mode == "ENT")
			{
				ZD_ENC_1_Niveau = ZD_ENT_1_Niveau;
				ZD_ENC_1_Position = ZD_ENT_1_Position;
				ZD_ENC_1_PhotoSav = ZD_ENT_1_PhotoSav;
				ZD_ENC_1_LogoScene = ZD_ENT_1_LogoScene;
				ZD_ENC_1_ChaineSortie = ZD_ENT_1_ChaineSortie;
				return;
			}
			if (mode == "SOR")
			{
				ZD_ENC_1_Niveau = ZD_SOR_1_Niveau;
				ZD_ENC_1_Position = ZD_SOR_1_Position;
				ZD_ENC_1_PhotoSav = ZD_SOR_1_PhotoSav;
				ZD_ENC_1_LogoScene = ZD_SOR_1_LogoScene;
				ZD_ENC_1_ChaineSortie = ZD_SOR_1_ChaineSortie;
				return;
			}
			if (mode == "SAV")
			{
				// A missing level key keeps the current level, and a missing flag keeps the
				// current flag. The position and photo reads take no fallback.
				ZD_ENC_1_Niveau = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_1_Niveau", ZD_ENC_1_Niveau);
				ZD_ENC_1_Position = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZD_SAV_1_Position");
				ZD_ENC_1_PhotoSav = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_SAV_1_PhotoSav");
				ZD_ENC_1_LogoScene = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_1_LogoScene");
				ZD_ENC_1_ChaineSortie = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_SAV_1_ChaineSortie", ZD_ENC_1_ChaineSortie);
				return;
			}
		}
		// A null or unknown mode gives the entry preset.
		ZD_ENC_1_Niveau = ZD_ENT_1_Niveau;
		ZD_ENC_1_Position = ZD_ENT_1_Position;
		ZD_ENC_1_PhotoSav = ZD_ENT_1_PhotoSav;
		ZD_ENC_1_LogoScene = ZD_ENT_1_LogoScene;
		ZD_ENC_1_ChaineSortie = ZD_ENT_1_ChaineSortie;
	}

	public virtual void Sauvegarde_ZD()
	{
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_1_Niveau", ZD_ENC_1_Niveau);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_1_Position", ZD_ENC_1_Position);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_1_PhotoSav", ZD_ENC_1_PhotoSav);
		// The as cast gives null when the logo is not a Texture2D.
		MonoSingleton<ZDatabase>.instance.Write("ZD_SAV_1_LogoScene", ZD_ENC_1_LogoScene as Texture2D);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_1_ChaineSortie", ZD_ENC_1_ChaineSortie);
	}

	public virtual void Main()
	{
		// Both anchors must be assigned before this runs. World positions are taken, not local
		// ones.
		ZD_ENT_1_Position = ZD_ENT_1_Position_Objet.transform.position;
		ZD_SOR_1_Position = ZD_SOR_1_Position_Objet.transform.position;
		// Both presets take the logo currently set, so a later switch to ENT or SOR leaves the
		// logo unchanged.
		ZD_ENT_1_LogoScene = ZD_ENC_1_LogoScene;
		ZD_SOR_1_LogoScene = ZD_ENC_1_LogoScene;
	}
}
