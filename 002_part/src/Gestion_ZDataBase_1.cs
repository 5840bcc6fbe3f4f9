/*
 * Keeps a five-slot record (an int, a Vector3, a timestamp string, a texture and a bool), each
 * slot paired with a short type tag, and copies it between key families in the ZDatabase
 * singleton. The fields are written to the "ZDLoad" or "ZDEnCours" keys, and the "ZDLoad" keys can
 * be read back into the fields. Saving copies "ZDEnCours" keys into a numbered "ZDSave" slot, and
 * loading copies that slot into "ZDLoad", with each slot's type tag choosing the read call. A
 * separate helper destroys scene objects by level tag.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Gestion_ZDataBase_1 : MonoBehaviour
{
	/// <summary>
	/// Each EnCoursType_1_i tag ("int", "v3", "str", "tex", "boo") is stored next to the value in
	/// slot i, and the save and load loops switch on it to pick the typed read; changing a tag
	/// without changing the slot's value type makes those loops read the key with the wrong method.
	/// </summary>
	string EnCoursType_1_0 = "int";
	int EnCours_1_0 = 1;
	string EnCoursType_1_1 = "v3";
	public Vector3 EnCours_1_1 = new Vector3(0f, 0f, 0f);
	string EnCoursType_1_2 = "str";
	string EnCours_1_2 = "xxx";
	string EnCoursType_1_3 = "tex";
	public Texture EnCours_1_3 = null;
	string EnCoursType_1_4 = "boo";
	public bool EnCours_1_4 = false;
	/// <summary>
	/// Inclusive range of level numbers that fcn_Detroy_Niveaux_Sup turns into tags "Niveau_1",
	/// "Niveau_2" and so on.
	/// </summary>
	public int num_min_niveau = 1;
	public int num_max_niveau = 1;
	/// <summary>
	/// Highest slot index, inclusive: the save and load loops visit indices 0 to 4, so five slots,
	/// which matches the five EnCours_1_i fields.
	/// </summary>
	int num_max_var = 4;
		
	/// <summary>
	/// Second record with the same layout as the first; it is only written out, by
	/// fcn_EnCoursSuivant_ZDLoad, under the "_2_" keys.
	/// </summary>
	string EnCoursSuivantType_2_0 = "int";
	int EnCours_2_0 = 1;
	string EnCoursSuivantType_2_1 = "v3";
	Vector3 EnCours_2_1 = new Vector3(0f, 0f, 0f);
	string EnCoursSuivantType_2_2 = "str";
	string EnCours_2_2 = "xxx";
	string EnCoursSuivantType_2_3 = "tex";
	public Texture EnCours_2_3 = null;
	string EnCoursSuivantType_2_4 = "boo";
	bool EnCours_2_4 = false;
	
	/// <summary>
	/// Destroys every object tagged "Niveau_j" for each j from num_min_niveau to num_max_niveau;
	/// with both at 1 only "Niveau_1" is cleared, and if min exceeds max nothing happens. Unity
	/// throws if a tag in the range is not defined, and Destroy takes effect at the end of the
	/// frame, not at once.
	/// </summary>
	public virtual void fcn_Detroy_Niveaux_Sup()
	{
		int j = num_min_niveau;
		while (j <= num_max_niveau)
		{
			GameObject _Clone_Sup = null;
			var _Clone_Sup_Enumerator = GameObject.FindGameObjectsWithTag("Niveau_"+j).GetEnumerator();
			while (_Clone_Sup_Enumerator.MoveNext())
			{
				_Clone_Sup = (GameObject)_Clone_Sup_Enumerator.Current;
				UnityEngine.Object.Destroy(_Clone_Sup);
			}
			j++;
		}
	}

	public virtual void fcn_EnCoursDefaut_ZDLoad()
	{
		// Resets the record before writing it as the load state. Slot 0 becomes 0, not the
		// initializer's 1, and the texture slot is left as it is.
		EnCours_1_0 = 0;
		EnCours_1_1 = new Vector3(0f, 0f, 0f);
		// The timestamp format is 8 date digits, an underscore and 6 time digits, 15 characters in
		// all.
		EnCours_1_2 = DateTime.Now.ToString("yyyyMMdd_HHmmss");
		EnCours_1_4 = false;
	
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_0", EnCours_1_0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_1", EnCours_1_1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_2", EnCours_1_2);
		// The texture goes through Write rather than WriteEnc, and "as Texture2D" gives null for
		// any Texture that is not a Texture2D, so such a texture is passed on as null.
		MonoSingleton<ZDatabase>.instance.Write("ZDLoad_1_3", EnCours_1_3 as Texture2D);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_4", EnCours_1_4);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_0", EnCoursType_1_0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_1", EnCoursType_1_1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_2", EnCoursType_1_2);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_3", EnCoursType_1_3);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_4", EnCoursType_1_4);
	}
	
	public virtual void fcn_ZDLoad_EnCours()
	{
		// Reads back what fcn_EnCoursDefaut_ZDLoad or fcn_EnCours_ZDLoad stored. Missing keys give
		// 0 for the int and false for the bool, and the type tags are reloaded as well, so a
		// stored tag overrides the one set in code.
		EnCours_1_0 = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZDLoad_1_0", 0);
		EnCoursType_1_0 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_1_0");
		EnCours_1_1 = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZDLoad_1_1");
		EnCoursType_1_1 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_1_1");
		EnCours_1_2 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoad_1_2");
		EnCoursType_1_2 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_1_2");
		EnCours_1_3 = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZDLoad_1_3");
		EnCoursType_1_3 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_1_3");
		EnCours_1_4 = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZDLoad_1_4", false);
		EnCoursType_1_4 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_1_4");
	}
	
	/// <summary>
	/// Stamps the record with the current time and writes it to the "ZDEnCours" keys, which
	/// fcn_ZDEnCours_ZDSave later reads. It matches fcn_EnCours_ZDLoad except for the key prefix.
	/// </summary>
	public virtual void fcn_EnCours_ZDEnCours()
	{
		EnCours_1_2 = DateTime.Now.ToString("yyyyMMdd_HHmmss");
		
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_1_0", EnCours_1_0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_1_1", EnCours_1_1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_1_2", EnCours_1_2);
		MonoSingleton<ZDatabase>.instance.Write("ZDEnCours_1_3", EnCours_1_3 as Texture2D);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_1_4", EnCours_1_4);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_1_0", EnCoursType_1_0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_1_1", EnCoursType_1_1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_1_2", EnCoursType_1_2);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_1_3", EnCoursType_1_3);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_1_4", EnCoursType_1_4);
	}

	public virtual void fcn_EnCours_ZDLoad()
	{
		EnCours_1_2 = DateTime.Now.ToString("yyyyMMdd_HHmmss");
		
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_0", EnCours_1_0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_1", EnCours_1_1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_2", EnCours_1_2);
		MonoSingleton<ZDatabase>.instance.Write("ZDLoad_1_3", EnCours_1_3 as Texture2D);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_4", EnCours_1_4);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_0", EnCoursType_1_0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_1", EnCoursType_1_1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_2", EnCoursType_1_2);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_3", EnCoursType_1_3);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_4", EnCoursType_1_4);
	}

	/// <summary>
	/// Writes the second record under the "_2_" keys of the load family, beside the first record's
	/// "_1_" keys. The only value this method changes is the timestamp.
	/// </summary>
	public virtual void fcn_EnCoursSuivant_ZDLoad()
	{		
		EnCours_2_2 = DateTime.Now.ToString("yyyyMMdd_HHmmss");
		
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_2_0", EnCours_2_0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_2_1", EnCours_2_1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_2_2", EnCours_2_2);
		MonoSingleton<ZDatabase>.instance.Write("ZDLoad_2_3", EnCours_2_3 as Texture2D);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_2_4", EnCours_2_4);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_2_0", EnCoursSuivantType_2_0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_2_1", EnCoursSuivantType_2_1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_2_2", EnCoursSuivantType_2_2);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_2_3", EnCoursSuivantType_2_3);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_2_4", EnCoursSuivantType_2_4);
    }

    /// <summary>
    /// Copies the "ZDEnCours_1_i" values into save slot num_save as "ZDSave_num_save_i". For index
    /// 1, a "v3" tag leads to ReadVector3 and WriteEnc of "ZDSave_3_1" when num_save is 3. This
    /// method reads with the plain Read calls, while fcn_EnCours_ZDEnCours writes those keys with
    /// WriteEnc, so each stored value reaches the save slot only as those reads return it.
    /// </summary>
    public virtual void fcn_ZDEnCours_ZDSave(int num_save)
	{
		string _ValeurStr = "xxx";
		bool _ValeurBoo = false;
		int _ValeurInt = 0;
		float _ValeurFlo = 0.00F;
		Vector3 _ValeurPos = new Vector3();
		Texture _ValeurTex = null;
		string _Type = "xxx";
		
		int index = 0;
		for (index = 0; index <= num_max_var; index++)
		{
			// The tag decides which typed read runs. An unknown or empty tag goes to the default
			// case and writes nothing, so any earlier value in that save index stays.
			_Type = MonoSingleton<ZDatabase>.instance.ReadString("ZDEnCoursType_1_" + index);
			switch(_Type)
			{
				case "str" :
					_ValeurStr = MonoSingleton<ZDatabase>.instance.ReadString("ZDEnCours_1_" + index);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, _ValeurStr);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, _Type);
					break;
				case "boo" :
					// A missing bool key reads as true here, where fcn_ZDLoad_EnCours falls back
					// to false.
					_ValeurBoo = MonoSingleton<ZDatabase>.instance.ReadBool("ZDEnCours_1_" + index, true);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, _ValeurBoo);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, _Type);
					break;
				case "int" :
					_ValeurInt = MonoSingleton<ZDatabase>.instance.ReadInt("ZDEnCours_1_" + index, 0);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, _ValeurInt);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, _Type);
					break;
				case "flo" :
					_ValeurFlo = MonoSingleton<ZDatabase>.instance.ReadFloat("ZDEnCours_1_" + index, 0.00F);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, _ValeurFlo);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, _Type);
					break;
				case "v3" :
					_ValeurPos = MonoSingleton<ZDatabase>.instance.ReadVector3("ZDEnCours_1_" + index);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, _ValeurPos);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, _Type);
					break;
				case "tex" :
					_ValeurTex = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZDEnCours_1_" + index);
					MonoSingleton<ZDatabase>.instance.Write("ZDSave_" + num_save + "_" + index, _ValeurTex as Texture2D);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, _Type);
					break;
				default :
				break;
			}
		}
	}
	
	/// <summary>
	/// Copies save slot num_save back into the "ZDLoad_1_i" keys with their tags, so a later
	/// fcn_ZDLoad_EnCours puts the saved values into the fields. Indices whose saved tag is unknown
	/// keep their current load values.
	/// </summary>
	public virtual void fcn_ZDSave_ZDLoad(int num_save)
	{
		string _ValeurStr = "xxx";
		bool _ValeurBoo = false;
		int _ValeurInt = 0;
		float _ValeurFlo = 0.00F;
		Vector3 _ValeurPos = new Vector3();
		Texture _ValeurTex = null;
		string _Type = "xxx";
		
		int index = 0;
		for (index = 0; index <= num_max_var; index++)
		{
			// The saved tags come from fcn_ZDEnCours_ZDSave, which writes them with WriteEnc, and
			// they are read here with ReadString, so each case matches only on the value that read
			// returns.
			_Type = MonoSingleton<ZDatabase>.instance.ReadString("ZDSaveType_" + num_save + "_" + index);
       		switch(_Type)
			{
				case "str" :
					_ValeurStr = MonoSingleton<ZDatabase>.instance.ReadString("ZDSave_" + num_save + "_" + index);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, _ValeurStr);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, _Type);
					break;		
				case "boo" :
					_ValeurBoo = MonoSingleton<ZDatabase>.instance.ReadBool("ZDSave_" + num_save + "_" + index, true);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, _ValeurBoo);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, _Type);
					break;
				case "int" :
					_ValeurInt = MonoSingleton<ZDatabase>.instance.ReadInt("ZDSave_" + num_save + "_" + index, 0);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, _ValeurInt);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, _Type);
					break;
				case "flo" :
					_ValeurFlo = MonoSingleton<ZDatabase>.instance.ReadFloat("ZDSave_" + num_save + "_" + index, 0.00F);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, _ValeurFlo);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, _Type);
					break;
				case "v3" :
					_ValeurPos = MonoSingleton<ZDatabase>.instance.ReadVector3("ZDSave_" + num_save + "_" + index);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, _ValeurPos);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, _Type);
					break;
				case "tex" :
					_ValeurTex = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZDSave_" + num_save + "_" + index);
					MonoSingleton<ZDatabase>.instance.Write("ZDLoad_1_" + index, _ValeurTex as Texture2D);
					MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, _Type);
					break;
				default :
				break;
			}
		}
	}

	public virtual void Main()
	{
	}
}
