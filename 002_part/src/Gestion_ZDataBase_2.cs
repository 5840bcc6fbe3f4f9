/*
 * Moves a fixed set of five typed slots between fields on this component and keys in the
 * `MonoSingleton<ZDatabase>` store, and removes objects tagged by level number. Slot N (0 to 4)
 * pairs a value with a type tag from int, v3, str, tex or boo, and every key ends in that slot
 * number. Data goes round a cycle: fields go to ZDEnCours_1_N keys (fcn_EnCours_ZDEnCours), then
 * to ZDSave_{num_save}_N keys (fcn_ZDEnCours_ZDSave), then to ZDLoad_1_N keys (fcn_ZDSave_ZDLoad),
 * then back into the fields (fcn_ZDLoad_EnCours). Each copy step reads what the step before it
 * wrote, so a slot is only carried forward after its type key has been written.
 */
using System;


using UnityEngine;
		


/// <summary>
/// Holds two groups of slot fields: the "_1_" group is read and written by most methods, while the
/// "_2_" group is only written out.
/// </summary>
[System.Serializable]
public class Gestion_ZDataBase_2 : MonoBehaviour {
	// types :
	// int / flo / str / boo / v3 / tex
	
	// En cours : Type
	private int EnCours_1_0 = 1; // indice
	/// <summary>
	/// Each EnCoursType_1_N names the type of EnCours_1_N; the copy loops switch on that text, so
	/// it must match one of their case labels exactly.
	/// </summary>
	private string EnCoursType_1_0 = "int"; // indice
	public	     Vector3 EnCours_1_1 = new Vector3(0,0,0); // indice
	private string EnCoursType_1_1 = "v3"; // indice
	     private string EnCours_1_2 = "xxx"; // indice
	private string EnCoursType_1_2 = "str"; // indice
	    				  private string EnCoursType_1_3 = "tex"; // indice
	    public	    Texture EnCours_1_3; // indice
	     public bool EnCours_1_4; // indice
	private string EnCoursType_1_4 = "boo"; // indice
	
	// Niveaux :
	
	public	int num_min_niveau = 1; // enlève mis nouveau dans ne pas écraser - par defaut jsp
	
	
	/// <summary>
	/// Levels num_min_niveau through num_max_niveau, both included, are the ones
	/// fcn_Detroy_Niveaux_Sup clears.
	/// </summary>
	public	int num_max_niveau = 1; // par defaut terrain
	
	// Variables : nombres & mémoire :
	// Maximum : on additionne à la main (pas ouf mais pas trop ch** a faire non plus...)
	private	int num_max_var = 4;
	
	
	// Suivant : Type
	private int EnCours_2_0 = 1; // indice
	/// <summary>
	/// The "_2_" slots use the same N-to-type layout as the "_1_" slots, but are only saved under
	/// ZDLoad_2_N keys by fcn_EnCoursSuivant_ZDLoad.
	/// </summary>
	private string EnCoursType_2_0 = "int"; // indice
	private Vector3 EnCours_2_1 = new Vector3(0,0,0); // indice
	private string EnCoursType_2_1 = "v3"; // indice
	private string EnCours_2_2 = "xxx"; // indice
	private string EnCoursType_2_2 = "str"; // indice
	    				private string EnCoursType_2_3 = "tex"; // indice
	    public	    Texture EnCours_2_3; // indice
	private bool EnCours_2_4; // indice
	private string EnCoursType_2_4 = "boo"; // indice
	
	////////////////////////////////////////////////////////////
	
	 public virtual void Main () {}
	
	// Detroy
	public virtual void fcn_Detroy_Niveaux_Sup () {
	// Walks every level number in the inclusive range; if num_min_niveau is greater than
	// num_max_niveau, nothing is destroyed.
	var num_niveau = num_min_niveau; // :
	
	while (num_niveau <= num_max_niveau)
	{			 	
	     		// The tag is built from the number, so min 1 and max 3 clear objects tagged
	     		// Niveau_1, Niveau_2 and Niveau_3.
	     		foreach (GameObject Window_Message_Delai_Objet	     in 		GameObject.FindGameObjectsWithTag	     ("Niveau_" + num_niveau) )
	     		// " = " attention si Min > 1 !
	     { 
	     		
	     // Unity runs Destroy at the end of the current frame, so the objects still exist for the
	     // rest of this frame.
	     Destroy(Window_Message_Delai_Objet);
	     }
	     
		num_niveau = num_niveau + 1;
	
	     	}//SOFF
	}//Ffc

	
	// fcn_EnCoursDefaut_ZDLoad :
	public virtual void fcn_EnCoursDefaut_ZDLoad () {
	
	// Resets the slot values before writing them, so the ZDLoad_1_N keys end up holding defaults
	// and not the current state.
	EnCours_1_0 = 0;
	EnCours_1_1 = new Vector3(0,0,0);
	// Slot 2 gets a local-time stamp in the form year, month, day, underscore, then 24-hour hour,
	// minute, second.
	EnCours_1_2 = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");  
	EnCours_1_4 = false;

	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_0", EnCours_1_0);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_1", EnCours_1_1);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_2", EnCours_1_2);
	// The texture goes through Write, not WriteEnc; `as Texture2D` gives null when the assigned
	// Texture is not a Texture2D.
	MonoSingleton<ZDatabase>.instance.Write ("ZDLoad_1_3", EnCours_1_3 as Texture2D);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_4", EnCours_1_4);
	
	// The type tags are written next to the values so fcn_ZDLoad_EnCours can restore the tags
	// along with the values.
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_0", EnCoursType_1_0);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_1", EnCoursType_1_1);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_2", EnCoursType_1_2);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_3", EnCoursType_1_3);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_4", EnCoursType_1_4);
	
	}//Ffc
	
	// fcn_ZDLoad_EnCours :
	public virtual void fcn_ZDLoad_EnCours () {

	// Reads the ZDLoad_1_N keys back into the fields; when a key holds nothing, the int and bool
	// fall back to 0 and false.
	EnCours_1_0 = MonoSingleton<ZDatabase>.instance.ReadEncInt ("ZDLoad_1_0", 0);
	EnCoursType_1_0 = MonoSingleton<ZDatabase>.instance.ReadEncString ("ZDLoadType_1_0");
	
	EnCours_1_1 = MonoSingleton<ZDatabase>.instance.ReadEncVector3 ("ZDLoad_1_1");
	EnCoursType_1_1 = MonoSingleton<ZDatabase>.instance.ReadEncString ("ZDLoadType_1_1");

	EnCours_1_2 = MonoSingleton<ZDatabase>.instance.ReadEncString ("ZDLoad_1_2");
	EnCoursType_1_2 = MonoSingleton<ZDatabase>.instance.ReadEncString ("ZDLoadType_1_2");
	
	// Only the texture is read without an Enc call, matching the plain Write used to store it.
	EnCours_1_3 = MonoSingleton<ZDatabase>.instance.ReadTexture2D ("ZDLoad_1_3");
	EnCoursType_1_3 = MonoSingleton<ZDatabase>.instance.ReadEncString ("ZDLoadType_1_3");	
	
	EnCours_1_4 = MonoSingleton<ZDatabase>.instance.ReadEncBool ("ZDLoad_1_4", false);
	EnCoursType_1_4 = MonoSingleton<ZDatabase>.instance.ReadEncString ("ZDLoadType_1_4");

	}//Ffc
	
	// fcn_EnCours_ZDEnCours :	
	public virtual void fcn_EnCours_ZDEnCours () {

	// The timestamp is refreshed first, so slot 2 records when this save happened, not the value
	// it had before.
	EnCours_1_2 = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");  

	// These ZDEnCours_1_N keys are what fcn_ZDEnCours_ZDSave reads to build a numbered save.
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCours_1_0", EnCours_1_0);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCours_1_1", EnCours_1_1);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCours_1_2", EnCours_1_2);
	MonoSingleton<ZDatabase>.instance.Write ("ZDEnCours_1_3", EnCours_1_3 as Texture2D);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCours_1_4", EnCours_1_4);
	
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCoursType_1_0", EnCoursType_1_0);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCoursType_1_1", EnCoursType_1_1);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCoursType_1_2", EnCoursType_1_2);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCoursType_1_3", EnCoursType_1_3);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDEnCoursType_1_4", EnCoursType_1_4);

	}
	
	// fcn_EnCours_ZDLoad :
	public virtual void fcn_EnCours_ZDLoad() {
	// Same writes as fcn_EnCoursDefaut_ZDLoad, but keeps the current slot values and only
	// refreshes the timestamp.
	EnCours_1_2 = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");  
	
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_0", EnCours_1_0);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_1", EnCours_1_1);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_2", EnCours_1_2);
	MonoSingleton<ZDatabase>.instance.Write ("ZDLoad_1_3", EnCours_1_3 as Texture2D);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_4", EnCours_1_4);
	
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_0", EnCoursType_1_0);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_1", EnCoursType_1_1);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_2", EnCoursType_1_2);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_3", EnCoursType_1_3);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_4", EnCoursType_1_4);
	
	}//Ffc	
	
	
	// fcn_EnCoursSuivant_ZDLoad :
	public virtual void fcn_EnCoursSuivant_ZDLoad() {
	// Writes the "_2_" group under ZDLoad_2_N keys, stamping its own slot 2 in the same way.
	EnCours_2_2 = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");  
	
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_2_0", EnCours_2_0);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_2_1", EnCours_2_1);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_2_2", EnCours_2_2);
	MonoSingleton<ZDatabase>.instance.Write ("ZDLoad_2_3", EnCours_2_3 as Texture2D);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_2_4", EnCours_2_4);
	
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_2_0", EnCoursType_2_0);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_2_1", EnCoursType_2_1);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_2_2", EnCoursType_2_2);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_2_3", EnCoursType_2_3);
	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_2_4", EnCoursType_2_4);
	
	}//Ffc	
	

	// fcn_ZDEnCours_ZDSave (num_save)
	// LECTURE :
	// En cours = variables "EnCours"
	// Niveaux  = ZDN N 
	// Variables: ZDEnCours_1_N
	// Note : il faut tout les types de lecture comme les types d'ecriture !
	public virtual void fcn_ZDEnCours_ZDSave (int num_save) {
	// These locals just carry one slot value from the read to the write; only the one that matches
	// the slot's type is used in each pass.
	string valeur_str = "xxx";
	bool valeur_boo = false;
	int valeur_int = 0;
	float valeur_flo = 0;
	Vector3 valeur_v3;
	Texture valeur_tex; 
	string t_string = "xxx";
	var var_num = 0;
	
	var_num = 0;
	// num_max_var is 4, so var_num runs 0 to 4 inclusive, covering all five slots.
	while (var_num <= num_max_var)
	{	
	     	
		// The stored type tag decides how the value is read and written.
		t_string = MonoSingleton<ZDatabase>.instance.ReadString ("ZDEnCoursType_1_" + var_num);
	     
	     switch (t_string) {
		
			 case "str":	 
			 	 valeur_str = MonoSingleton<ZDatabase>.instance.ReadString ("ZDEnCours_1_" + var_num);
			 	// The key joins save number and slot, so num_save 2 and var_num 3 give
			 	// "ZDSave_2_3" and "ZDSaveType_2_3".
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSave_" + num_save + "_" + var_num, valeur_str);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSaveType_" + num_save + "_" + var_num, t_string);
			 	break;
			 	 
	     	 case "boo":
	     	 	 // A missing bool comes back as true here, unlike fcn_ZDLoad_EnCours, which falls
	     	 	 // back to false.
	     	 	 valeur_boo = MonoSingleton<ZDatabase>.instance.ReadBool ("ZDEnCours_1_" + var_num, true);	     	 
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSave_" + num_save + "_" + var_num, valeur_boo);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSaveType_" + num_save + "_" + var_num, t_string);
			 	  break;
	     	 
	     	 case "int":
	     	 	 valeur_int = MonoSingleton<ZDatabase>.instance.ReadInt ("ZDEnCours_1_" + var_num, 0);	     	 
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSave_" + num_save + "_" + var_num, valeur_int);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSaveType_" + num_save + "_" + var_num, t_string);
			 	break;

	     	 case "flo":
	     	 	 valeur_flo = MonoSingleton<ZDatabase>.instance.ReadFloat ("ZDEnCours_1_" + var_num, 0);	     	 
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSave_" + num_save + "_" + var_num, valeur_flo);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSaveType_" + num_save + "_" + var_num, t_string);
			 	break;
	     		
	     	 case "v3":
	     	 	 valeur_v3 = MonoSingleton<ZDatabase>.instance.ReadVector3 ("ZDEnCours_1_" + var_num );	     	 
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSave_" + num_save + "_" + var_num,  valeur_v3);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSaveType_" + num_save + "_" + var_num, t_string);
		 	break;
		
			 case "tex":
			 	 valeur_tex = MonoSingleton<ZDatabase>.instance.ReadTexture2D ("ZDEnCours_1_" + var_num);
			 	// Textures are copied with Write, as everywhere else in this file.
			 	MonoSingleton<ZDatabase>.instance.Write ("ZDSave_" + num_save + "_" + var_num, valeur_tex as Texture2D);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDSaveType_" + num_save + "_" + var_num, t_string);
			 	break;
			 
			 // A missing or unknown tag skips the slot, so any earlier ZDSave keys for that slot
			 // stay as they were.
			 default: break;
	     }//SW
	    var_num = var_num + 1;
	    }//WEND
	
	}//Ffc
	
	//#######################################################################
	
	// fcn_ZDSave_ZDLoad (num_save)
	public virtual void fcn_ZDSave_ZDLoad (int num_save) {	
	string valeur_str = "xxx";
	bool valeur_boo = false;
	int valeur_int = 0;
	float valeur_flo = 0;
	Vector3 valeur_v3;
	Texture valeur_tex; 
	string t_string = "xxx";
	var var_num = 0;
	
	var_num = 0;
	// Same five-slot loop as fcn_ZDEnCours_ZDSave, this time copying from save number num_save
	// into the ZDLoad_1_N keys.
	while (var_num <= num_max_var)
	{	
		// The type comes from the ZDSaveType key written by fcn_ZDEnCours_ZDSave; slots that were
		// never saved are skipped.
		t_string = MonoSingleton<ZDatabase>.instance.ReadString ("ZDSaveType_" + num_save + "_" + var_num);
	     
	     switch (t_string) {
		
			 case "str":
			 	 valeur_str = MonoSingleton<ZDatabase>.instance.ReadString ("ZDSave_" + num_save + "_" + var_num);
			 	// Filling ZDLoad_1_N lets a later fcn_ZDLoad_EnCours call put this save into the
			 	// fields.
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_" + var_num, valeur_str);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_" + var_num, t_string);
			 	break;
	     	 	  
	     	 case "boo":
	     	 	 // As when saving, a missing bool comes back as true.
	     	 	 valeur_boo = MonoSingleton<ZDatabase>.instance.ReadBool ("ZDSave_" + num_save + "_" + var_num, true);	     	 
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_" + var_num, valeur_boo);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_" + var_num, t_string);
			 	  break;
	     	 
	     	 case "int":
	     	 	 valeur_int = MonoSingleton<ZDatabase>.instance.ReadInt ("ZDSave_" + num_save + "_" + var_num, 0);	     	 
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_" + var_num, valeur_int);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_" + var_num, t_string);
			 	break;

	     	 case "flo":
	     	 	 valeur_flo = MonoSingleton<ZDatabase>.instance.ReadFloat ("ZDSave_" + num_save + "_" + var_num, 0);	     	 
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_" + var_num, valeur_flo);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_" + var_num, t_string);
			 	break;

	     	 case "v3":
	     	 	 valeur_v3 = MonoSingleton<ZDatabase>.instance.ReadVector3 ("ZDSave_" + num_save + "_" + var_num );	     	 
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoad_1_" + var_num,  valeur_v3);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_" + var_num, t_string);
			 	break;
			 	
			 case "tex":
			 	 valeur_tex = MonoSingleton<ZDatabase>.instance.ReadTexture2D ("ZDSave_" + num_save + "_" + var_num);
			 	MonoSingleton<ZDatabase>.instance.Write ("ZDLoad_1_" + var_num, valeur_tex as Texture2D);
			 	MonoSingleton<ZDatabase>.instance.WriteEnc ("ZDLoadType_1_" + var_num, t_string);
			 	break;	 	
		 
			 // Unknown tags leave that slot's ZDLoad_1_N keys unchanged.
			 default: break;
	     }//SW
	    var_num = var_num + 1;
	}//WEND
	
	}//Ffc
}//Cls
