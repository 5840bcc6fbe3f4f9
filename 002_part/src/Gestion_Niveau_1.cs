/*
 * Sets up the starting state for level 1 when its scene wakes, and writes that state to the shared
 * ZDatabase singleton when asked. Awake records the entry and exit anchor poses and stores the
 * level in progress. It then reads ZD_MODE and picks a start state: the entry pose with every
 * puzzle unsolved, the exit pose with every puzzle solved, or the saved pose and puzzle flags.
 * Sauvegarde_ZD writes the current fields under the ZD_SAV_ keys that the SAV branch reads back,
 * so the key names in both places must match.
 */
using System;
using UnityEngine;

[Serializable]
public class Gestion_Niveau_1 : MonoBehaviour
{
	/// <summary>
	/// Scene index that OnLevelWasLoaded compares against; it defaults to 1.
	/// </summary>
	public int Index_Niveau;

	public int ZD_ENC_Niveau;

	public Vector3 ZD_ENC_LocalPosition;

	public Vector3 ZD_ENC_LocalRotation;

	public Texture2D ZD_ENC_PhotoSav;

	public Texture2D ZD_ENC_LogoScene;

	public int ZD_ENC_Nb_Enigmes;

	/// <summary>
	/// Solved flag for each puzzle. It must hold at least ZD_ENC_Nb_Enigmes entries, or the loops
	/// in Awake and Sauvegarde_ZD throw IndexOutOfRangeException.
	/// </summary>
	public bool[] ZD_ENC_Enigme;

	public Transform ZD_ENT_LocalPosition_Objet;

	private Vector3 ZD_ENT_LocalPosition;

	private Vector3 ZD_ENT_LocalRotation;

	public Transform ZD_SOR_LocalPosition_Objet;

	private Vector3 ZD_SOR_LocalPosition;

	private Vector3 ZD_SOR_LocalRotation;

	public bool Niveau_Charge;

	public bool Debug_On;

	private int int_i;

	public Gestion_Niveau_1()
	{
		Index_Niveau = 1;
		ZD_ENC_Niveau = 1;
		ZD_ENC_Nb_Enigmes = 4;
	}

	public virtual void Awake()
	{
		if (ZD_ENT_LocalPosition_Objet != null)
		{
			// The position is relative to the anchor's parent, but the rotation is the world euler
			// angle. An anchor left unassigned keeps a zero pose.
			ZD_ENT_LocalPosition = ZD_ENT_LocalPosition_Objet.transform.localPosition;
			ZD_ENT_LocalRotation = ZD_ENT_LocalPosition_Objet.transform.eulerAngles;
		}
		if (ZD_SOR_LocalPosition_Objet != null)
		{
			ZD_SOR_LocalPosition = ZD_SOR_LocalPosition_Objet.transform.localPosition;
			ZD_SOR_LocalRotation = ZD_SOR_LocalPosition_Objet.transform.eulerAngles;
		}
		// With ZD_ENC_Niveau at 1, this stores "Niveau_1".
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_Niveau_EnCours", "Niveau_" + ZD_ENC_Niveau);
		string mode = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_MODE");
		// A null or unrecognised mode falls through to the entry state at the end of the method.
		if (mode != null)
		{
			if (mode == "ENT")
			{
				ZD_ENC_LocalPosition = ZD_ENT_LocalPosition;
				ZD_ENC_LocalRotation = ZD_ENT_LocalRotation;
				for (int_i = 0; int_i <= ZD_ENC_Nb_Enigmes - 1; int_i++)
				{
					ZD_ENC_Enigme[int_i] = false;
				}
				return;
			}
			if (mode == "SOR")
			{
				ZD_ENC_LocalPosition = ZD_SOR_LocalPosition;
				ZD_ENC_LocalRotation = ZD_SOR_LocalRotation;
				for (int_i = 0; int_i <= ZD_ENC_Nb_Enigmes - 1; int_i++)
				{
					ZD_ENC_Enigme[int_i] = true;
				}
				return;
			}
			if (mode == "SAV")
			{
				ZD_ENC_LocalPosition = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZD_SAV_LocalPosition");
				ZD_ENC_LocalRotation = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZD_SAV_LocalRotation");
				for (int_i = 0; int_i <= ZD_ENC_Nb_Enigmes - 1; int_i++)
				{
					// With 4 puzzles, the keys read are ZD_SAV_Enigme_0 to ZD_SAV_Enigme_3, and a
					// missing key gives false.
					ZD_ENC_Enigme[int_i] = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_SAV_Enigme_" + int_i, false);
				}
				return;
			}
		}
		ZD_ENC_LocalPosition = ZD_ENT_LocalPosition;
		ZD_ENC_LocalRotation = ZD_ENT_LocalRotation;
		for (int_i = 0; int_i <= ZD_ENC_Nb_Enigmes - 1; int_i++)
		{
			ZD_ENC_Enigme[int_i] = false;
		}
	}

	public virtual void Sauvegarde_ZD(string Camera_Retour_Nom)
	{
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_Niveau", ZD_ENC_Niveau);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_LocalPosition", ZD_ENC_LocalPosition);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_LocalRotation", ZD_ENC_LocalRotation);
		// The photo is written only when one is set, so a null photo never overwrites
		// ZD_SAV_PhotoSav.
		if (ZD_ENC_PhotoSav != null)
		{
			MonoSingleton<ZDatabase>.instance.Write("ZD_SAV_PhotoSav", ZD_ENC_PhotoSav);
		}
		MonoSingleton<ZDatabase>.instance.Write("ZD_SAV_LogoScene", ZD_ENC_LogoScene);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_Nb_Enigmes", ZD_ENC_Nb_Enigmes);
		for (int_i = 0; int_i <= ZD_ENC_Nb_Enigmes - 1; int_i++)
		{
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_Enigme_" + int_i, ZD_ENC_Enigme[int_i]);
		}
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_Camera_Retour_Nom", Camera_Retour_Nom);
	}

	public virtual void OnLevelWasLoaded(int level)
	{
		// Unity sends this after a scene load. The flag is only ever set here, never cleared.
		if (level == Index_Niveau)
		{
			Niveau_Charge = true;
		}
	}

	public virtual void Main()
	{
	}
}
