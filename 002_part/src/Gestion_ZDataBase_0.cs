/*
 * Holds two sets of typed values in fields and copies them through keyed entries of the ZDatabase
 * singleton. Set 0 has six values, set 1 has five. Each value N is stored under a key such as
 * ZDLoad_0_N, and its type tag ("int", "v3", "str", "tex", "boo") goes under the matching type
 * key, such as ZDLoadType_0_N. The type tags let the copy loops choose the right read and write
 * calls for each index. Set 0 goes from the fields to the ZDEnCours_0 keys, then to a numbered
 * ZDSave block, then to the ZDLoad_1 keys; it is also written to and read back from the ZDLoad_0
 * keys. A separate method destroys level objects found by tag.
 */
using System;


using UnityEngine;

[Serializable]
public class Gestion_ZDataBase_0 : MonoBehaviour
{
    /// <summary>
    /// Set 0 values EnCours_0_N are paired by index N with the type tags EnCoursType_0_N. The save
    /// and load loops depend on this pairing, so a new value needs both a field and a tag at the
    /// same index.
    /// </summary>
    int EnCours_0_0;

    string EnCoursType_0_0;

    [SerializeField]
    public Vector3 EnCours_0_1;

    string EnCoursType_0_1;

    string EnCours_0_2;

    string EnCoursType_0_2;

    [SerializeField]
    public Texture EnCours_0_3;

    string EnCoursType_0_3;

    [SerializeField]
    public int EnCours_0_4;

    string EnCoursType_0_4;

    [SerializeField]
    public bool EnCours_0_5;

    string EnCoursType_0_5;

    /// <summary>
    /// With num_max_niveau, this gives an inclusive range of tag numbers for
    /// fcn_Detroy_Niveaux_Sup. It is left at 0 unless set in the Inspector.
    /// </summary>
    [SerializeField]
    public int num_min_niveau;

    [SerializeField]
    public int num_max_niveau;

    /// <summary>
    /// This is the highest index the copy loops visit, inclusive: 5 gives the six indices 0 to 5,
    /// one for each set 0 value.
    /// </summary>
    int num_max_var;

    /// <summary>
    /// Set 1 fields are only written out, under the ZDLoad_1 keys, by fcn_EnCoursSuivant_ZDLoad.
    /// Nothing in this class reads them back.
    /// </summary>
    int EnCours_1_0;

    string EnCoursType_1_0;

    Vector3 EnCours_1_1;

    string EnCoursType_1_1;

    string EnCours_1_2;

    string EnCoursType_1_2;

    [SerializeField]
    public Texture EnCours_1_3;

    string EnCoursType_1_3;

    bool EnCours_1_4;

    string EnCoursType_1_4;

    /// <summary>
    /// Unity overwrites serialized public fields with their saved Inspector values after
    /// construction, so for those fields these assignments act only as starting values. Fields not
    /// assigned here keep their type defaults: EnCours_0_0 is 0, the textures are null and the
    /// bools are false.
    /// </summary>
    public Gestion_ZDataBase_0()
    {
        this.EnCoursType_0_0 = "int";
        this.EnCours_0_1 = new Vector3(0f, 0f, 0f);
        this.EnCoursType_0_1 = "v3";
        this.EnCours_0_2 = "xxx";
        this.EnCoursType_0_2 = "str";
        this.EnCoursType_0_3 = "tex";
        this.EnCours_0_4 = 3;
        this.EnCoursType_0_4 = "int";
        this.EnCoursType_0_5 = "boo";
        this.num_max_niveau = 1;
        this.num_max_var = 5;
        this.EnCours_1_0 = 1;
        this.EnCoursType_1_0 = "int";
        this.EnCours_1_1 = new Vector3(0f, 0f, 0f);
        this.EnCoursType_1_1 = "v3";
        this.EnCours_1_2 = "xxx";
        this.EnCoursType_1_2 = "str";
        this.EnCoursType_1_3 = "tex";
        this.EnCoursType_1_4 = "boo";
    }

    /// <summary>
    /// Destroys every object tagged "Niveau_n" for each n from num_min_niveau to num_max_niveau.
    /// With the defaults 0 and 1, that covers "Niveau_0" and "Niveau_1". If min is greater than
    /// max, nothing is destroyed.
    /// </summary>
    public virtual void fcn_Detroy_Niveaux_Sup()
    {
        int niveau = this.num_min_niveau;
        while (niveau <= this.num_max_niveau)
        {
            GameObject objet = null;
            // Unity's FindGameObjectsWithTag throws if the tag name is not defined in the project.
            // Every number in the range therefore needs a matching tag.
            System.Collections.IEnumerator enumerateur = GameObject.FindGameObjectsWithTag("Niveau_" + niveau).GetEnumerator();
            while (enumerateur.MoveNext())
            {
                objet = (GameObject)enumerateur.Current;
                // Object.Destroy is deferred until the end of the current frame, so the destroyed
                // objects can still be found until then.
                UnityEngine.Object.Destroy(objet);
            }
            niveau++;
        }
    }

    /// <summary>
    /// Resets set 0 to its defaults and writes them to the ZDLoad_0 keys, giving fcn_ZDLoad_EnCours
    /// a known starting record. The texture EnCours_0_3 is not reset and is written as it is.
    /// </summary>
    public virtual void fcn_EnCoursDefaut_ZDLoad()
    {
        this.EnCours_0_0 = 0;
        this.EnCours_0_1 = new Vector3(0f, 0f, 0f);
        // Local time in "yyyyMMdd_HHmmss" form. Being fixed width with the largest unit first,
        // these stamps sort as text in time order.
        this.EnCours_0_2 = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");
        this.EnCours_0_4 = 3;
        this.EnCours_0_5 = false;
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_0", this.EnCours_0_0);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_1", this.EnCours_0_1);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_2", this.EnCours_0_2);
        // The texture is written with the non-Enc Write call. The "as" cast gives null when the
        // Texture is not a Texture2D.
        MonoSingleton<ZDatabase>.instance.Write("ZDLoad_0_3", this.EnCours_0_3 as Texture2D);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_4", this.EnCours_0_4);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_5", this.EnCours_0_5);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_0", this.EnCoursType_0_0);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_1", this.EnCoursType_0_1);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_2", this.EnCoursType_0_2);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_3", this.EnCoursType_0_3);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_4", this.EnCoursType_0_4);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_5", this.EnCoursType_0_5);
    }

    /// <summary>
    /// Reads set 0 back from the ZDLoad_0 keys. The fallback values 0, 3 and false match the
    /// defaults written by fcn_EnCoursDefaut_ZDLoad.
    /// </summary>
    public virtual void fcn_ZDLoad_EnCours()
    {
        this.EnCours_0_0 = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZDLoad_0_0", 0);
        this.EnCoursType_0_0 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_0_0");
        this.EnCours_0_1 = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZDLoad_0_1");
        this.EnCoursType_0_1 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_0_1");
        this.EnCours_0_2 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoad_0_2");
        this.EnCoursType_0_2 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_0_2");
        this.EnCours_0_3 = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZDLoad_0_3");
        this.EnCoursType_0_3 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_0_3");
        this.EnCours_0_4 = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZDLoad_0_4", 3);
        this.EnCoursType_0_4 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_0_4");
        this.EnCours_0_5 = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZDLoad_0_5", false);
        this.EnCoursType_0_5 = MonoSingleton<ZDatabase>.instance.ReadEncString("ZDLoadType_0_5");
    }

    /// <summary>
    /// Stamps the current time into EnCours_0_2 and writes set 0 to the ZDEnCours_0 keys.
    /// fcn_ZDEnCours_ZDSave reads those keys, so this must run first for a save to hold the current
    /// values.
    /// </summary>
    public virtual void fcn_EnCours_ZDEnCours()
    {
        this.EnCours_0_2 = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_0_0", this.EnCours_0_0);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_0_1", this.EnCours_0_1);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_0_2", this.EnCours_0_2);
        MonoSingleton<ZDatabase>.instance.Write("ZDEnCours_0_3", this.EnCours_0_3 as Texture2D);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_0_4", this.EnCours_0_4);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCours_0_5", this.EnCours_0_5);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_0_0", this.EnCoursType_0_0);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_0_1", this.EnCoursType_0_1);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_0_2", this.EnCoursType_0_2);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_0_3", this.EnCoursType_0_3);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_0_4", this.EnCoursType_0_4);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDEnCoursType_0_5", this.EnCoursType_0_5);
    }

    /// <summary>
    /// Same as fcn_EnCours_ZDEnCours, but targets the ZDLoad_0 keys that fcn_ZDLoad_EnCours reads.
    /// </summary>
    public virtual void fcn_EnCours_ZDLoad()
    {
        this.EnCours_0_2 = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_0", this.EnCours_0_0);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_1", this.EnCours_0_1);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_2", this.EnCours_0_2);
        MonoSingleton<ZDatabase>.instance.Write("ZDLoad_0_3", this.EnCours_0_3 as Texture2D);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_4", this.EnCours_0_4);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_0_5", this.EnCours_0_5);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_0", this.EnCoursType_0_0);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_1", this.EnCoursType_0_1);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_2", this.EnCoursType_0_2);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_3", this.EnCoursType_0_3);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_4", this.EnCoursType_0_4);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_0_5", this.EnCoursType_0_5);
    }

    /// <summary>
    /// Writes set 1, with a fresh timestamp in EnCours_1_2, to the ZDLoad_1 keys. These are the
    /// same keys that fcn_ZDSave_ZDLoad overwrites.
    /// </summary>
    public virtual void fcn_EnCoursSuivant_ZDLoad()
    {
        this.EnCours_1_2 = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_0", this.EnCours_1_0);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_1", this.EnCours_1_1);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_2", this.EnCours_1_2);
        MonoSingleton<ZDatabase>.instance.Write("ZDLoad_1_3", this.EnCours_1_3 as Texture2D);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_4", this.EnCours_1_4);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_0", this.EnCoursType_1_0);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_1", this.EnCoursType_1_1);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_2", this.EnCoursType_1_2);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_3", this.EnCoursType_1_3);
        MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_4", this.EnCoursType_1_4);
    }

    /// <summary>
    /// Copies each entry ZDEnCours_0_N into save block num_save, for N from 0 to num_max_var.
    /// Example: with num_save 2 and the tag "int" at index 4, it reads ZDEnCours_0_4 and writes
    /// that value to ZDSave_2_4 and "int" to ZDSaveType_2_4.
    /// </summary>
    public virtual void fcn_ZDEnCours_ZDSave(int num_save)
    {
        string valeurStr = "xxx";
        bool valeurBool = false;
        int valeurInt = 0;
        float valeurFloat = 0;
        Vector3 valeurV3 = default(Vector3);
        Texture valeurTex = null;
        string typeVar = "xxx";
        int index = 0;
        while (index <= this.num_max_var)
        {
            // This uses the plain read calls, while fcn_EnCours_ZDEnCours writes these keys with
            // WriteEnc.
            typeVar = MonoSingleton<ZDatabase>.instance.ReadString("ZDEnCoursType_0_" + index);
            // An index whose tag matches none of the six names is skipped, and nothing is written
            // for it in the save block.
            if (typeVar == "str")
            {
                valeurStr = MonoSingleton<ZDatabase>.instance.ReadString("ZDEnCours_0_" + index);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, valeurStr);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, typeVar);
            }
            else if (typeVar == "boo")
            {
                valeurBool = MonoSingleton<ZDatabase>.instance.ReadBool("ZDEnCours_0_" + index, true);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, valeurBool);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, typeVar);
            }
            else if (typeVar == "int")
            {
                valeurInt = MonoSingleton<ZDatabase>.instance.ReadInt("ZDEnCours_0_" + index, 0);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, valeurInt);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, typeVar);
            }
            else if (typeVar == "flo")
            {
                valeurFloat = MonoSingleton<ZDatabase>.instance.ReadFloat("ZDEnCours_0_" + index, 0f);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, valeurFloat);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, typeVar);
            }
            else if (typeVar == "v3")
            {
                valeurV3 = MonoSingleton<ZDatabase>.instance.ReadVector3("ZDEnCours_0_" + index);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSave_" + num_save + "_" + index, valeurV3);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, typeVar);
            }
            else if (typeVar == "tex")
            {
                valeurTex = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZDEnCours_0_" + index);
                // Textures use Write rather than WriteEnc, in the same way as the other texture
                // writes in this class.
                MonoSingleton<ZDatabase>.instance.Write("ZDSave_" + num_save + "_" + index, valeurTex as Texture2D);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDSaveType_" + num_save + "_" + index, typeVar);
            }
            index++;
        }
    }

    /// <summary>
    /// Copies save block num_save into the ZDLoad_1 keys, index by index, using the saved type
    /// tags. It follows the same branch rules as fcn_ZDEnCours_ZDSave.
    /// </summary>
    public virtual void fcn_ZDSave_ZDLoad(int num_save)
    {
        string valeurStr = "xxx";
        bool valeurBool = false;
        int valeurInt = 0;
        float valeurFloat = 0;
        Vector3 valeurV3 = default(Vector3);
        Texture valeurTex = null;
        string typeVar = "xxx";
        int index = 0;
        while (index <= this.num_max_var)
        {
            // When an index has no matching tag in the block, the existing ZDLoad_1 entry for that
            // index stays unchanged.
            typeVar = MonoSingleton<ZDatabase>.instance.ReadString("ZDSaveType_" + num_save + "_" + index);
            if (typeVar == "str")
            {
                valeurStr = MonoSingleton<ZDatabase>.instance.ReadString("ZDSave_" + num_save + "_" + index);
                // Indices run from 0 to num_max_var, so index 5 is written as ZDLoad_1_5 even
                // though set 1 has only five fields, indices 0 to 4.
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, valeurStr);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, typeVar);
            }
            else if (typeVar == "boo")
            {
                valeurBool = MonoSingleton<ZDatabase>.instance.ReadBool("ZDSave_" + num_save + "_" + index, true);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, valeurBool);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, typeVar);
            }
            else if (typeVar == "int")
            {
                valeurInt = MonoSingleton<ZDatabase>.instance.ReadInt("ZDSave_" + num_save + "_" + index, 0);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, valeurInt);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, typeVar);
            }
            else if (typeVar == "flo")
            {
                valeurFloat = MonoSingleton<ZDatabase>.instance.ReadFloat("ZDSave_" + num_save + "_" + index, 0f);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, valeurFloat);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, typeVar);
            }
            else if (typeVar == "v3")
            {
                valeurV3 = MonoSingleton<ZDatabase>.instance.ReadVector3("ZDSave_" + num_save + "_" + index);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoad_1_" + index, valeurV3);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, typeVar);
            }
            else if (typeVar == "tex")
            {
                valeurTex = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZDSave_" + num_save + "_" + index);
                MonoSingleton<ZDatabase>.instance.Write("ZDLoad_1_" + index, valeurTex as Texture2D);
                MonoSingleton<ZDatabase>.instance.WriteEnc("ZDLoadType_1_" + index, typeVar);
            }
            index++;
        }
    }

    public virtual void Main()
    {
    }
}
