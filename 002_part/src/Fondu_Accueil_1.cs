/*
 * Fades this object's material from black to grey, then starts the logo fade on Suite_Logo. Start
 * creates default settings in the encrypted store on a first run and copies them into missing
 * active settings. It then reads the active values and applies volume, quality level, resolution,
 * windowed mode and vertical sync. Awake holds the logo fade back so that it begins only when
 * Update finishes this fade.
 */
using UnityEngine;

[System.Serializable]
public class Fondu_Accueil_1 : MonoBehaviour
{
	public float Vitesse = 1f;
	private float lerp;
	
	public Transform Suite_Logo;
	private Fondu_Alpha_3 script_Fondu_Alpha_3;
	
	bool fin_fondu = false;
	float start_time;
	bool premier_passage = true;
	
	
	string ZD_DEF_NomSetting = "xxx"; // default
	float ZD_DEF_ListenerVolume;
	public string Defaut_Graphic_Nom = "Good"; 
	int ZD_DEF_GraphicIndex;
	public string Defaut_Screen_WxH = "800x600";
	int ZD_DEF_ScreenIndex;
	public int ZD_DEF_VertSync;
	public bool ZD_DEF_ScreenWindowed;
	
	string ZD_SET_NomSetting = "xxx"; // setting actif 
	float ZD_SET_ListenerVolume;
	int ZD_SET_GraphicIndex;
	int ZD_SET_ScreenIndex;
	int ZD_SET_VertSync;
	bool ZD_SET_ScreenWindowed;

	
	int int_i;	
	
	public virtual void Awake () 
	{
		// With no Suite_Logo the fade still runs but starts nothing afterwards; Update checks for
		// null again.
		if(Suite_Logo == null) return;
		script_Fondu_Alpha_3 = (Fondu_Alpha_3)Suite_Logo.GetComponent(typeof(Fondu_Alpha_3));
		script_Fondu_Alpha_3.Lancer = false;
		
	}
	
	public virtual void Start ()
	{
		// ========== recup valeurs et init si première fois ===========
		
		ZD_DEF_NomSetting = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_DEF_NomSetting");
		// A null read or the sentinel "xxx" marks a first run, and the defaults are then built and
		// stored.
		if(ZD_DEF_NomSetting == null || ZD_DEF_NomSetting == "xxx") // nouveau, jamais défini
		{
			// init 
			ZD_DEF_NomSetting = "Defaut";
			ZD_DEF_ListenerVolume = 1;
			
			int int_i_max = QualitySettings.names.Length - 1; // max index
			// Stays 0 when no quality level is named Defaut_Graphic_Nom.
			ZD_DEF_GraphicIndex = 0; // min index
			for (int_i=0; int_i<=int_i_max; int_i++)
			{
				if(QualitySettings.names[int_i] == Defaut_Graphic_Nom)
				{
					ZD_DEF_GraphicIndex = int_i;
					break;
				}
			}
			
			
			int_i_max = Screen.resolutions.Length - 1; // max index
			// Example: with "800x600" and resolutions 640x480, 800x600 and 1024x768, the loop
			// stops at index 1. With no match the index stays 2, the last entry.
			ZD_DEF_ScreenIndex = int_i_max;
			for (int_i=0; int_i<=int_i_max; int_i++)
			{
				if(Screen.resolutions[int_i].width + "x" + Screen.resolutions[int_i].height == Defaut_Screen_WxH)
				{
					ZD_DEF_ScreenIndex = int_i;
					break;
				}
			}
			
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_DEF_NomSetting", ZD_DEF_NomSetting);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_DEF_ListenerVolume", ZD_DEF_ListenerVolume);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_DEF_GraphicIndex", ZD_DEF_GraphicIndex);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_DEF_ScreenIndex", ZD_DEF_ScreenIndex);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_DEF_ScreenWindowed", ZD_DEF_ScreenWindowed);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_DEF_VertSync", ZD_DEF_VertSync);
		}
		else // defaults already stored: read back for the active settings below
		{
			ZD_DEF_ListenerVolume = MonoSingleton<ZDatabase>.instance.ReadEncFloat("ZD_DEF_ListenerVolume", 1);
			ZD_DEF_GraphicIndex = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_DEF_GraphicIndex", 0);
			ZD_DEF_ScreenIndex = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_DEF_ScreenIndex", 0);
			ZD_DEF_ScreenWindowed = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_DEF_ScreenWindowed", ZD_DEF_ScreenWindowed);
			ZD_DEF_VertSync = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_DEF_VertSync", ZD_DEF_VertSync);
		}
					
		ZD_SET_NomSetting = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_SET_NomSetting");
		// Missing active settings are seeded from the default fields.
		if(ZD_SET_NomSetting == null || ZD_SET_NomSetting == "xxx")
		{
			// init 
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_NomSetting", ZD_DEF_NomSetting);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ListenerVolume", ZD_DEF_ListenerVolume);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_GraphicIndex", ZD_DEF_GraphicIndex);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ScreenIndex", ZD_DEF_ScreenIndex);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ScreenWindowed", ZD_DEF_ScreenWindowed);
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_VertSync", ZD_DEF_VertSync);

		}
		
		
		// init
		ZD_SET_ListenerVolume = MonoSingleton<ZDatabase>.instance.ReadEncFloat("ZD_SET_ListenerVolume", 1);
		ZD_SET_GraphicIndex = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SET_GraphicIndex", 0);
		ZD_SET_ScreenIndex = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SET_ScreenIndex", 0);
		ZD_SET_ScreenWindowed = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_SET_ScreenWindowed", true);
		ZD_SET_VertSync = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SET_VertSync", 0);
			
		AudioListener.volume = ZD_SET_ListenerVolume; // volume
		QualitySettings.SetQualityLevel(ZD_SET_GraphicIndex); // graphic
		// A stored index can be past the end of the current resolution list; it is clamped to the
		// last entry and written back.
		if(ZD_SET_ScreenIndex >= Screen.resolutions.Length)
		{
			ZD_SET_ScreenIndex = Screen.resolutions.Length - 1; // max index
			MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SET_ScreenIndex", ZD_SET_ScreenIndex);
		}
		// The third argument means fullscreen, so it is the inverse of the windowed flag.
		Screen.SetResolution(Screen.resolutions[ZD_SET_ScreenIndex].width, Screen.resolutions[ZD_SET_ScreenIndex].height, !ZD_SET_ScreenWindowed); // resolution
		QualitySettings.vSyncCount = ZD_SET_VertSync; // vertical synchro
		
	}
	
	public virtual void Update ()
	{
		if(fin_fondu != true)
		{	
			if(premier_passage == true)
			{
				start_time = Time.time;
				premier_passage = false;
			}

			// lerp grows from 0 by Vitesse per second: with Vitesse 1 the fade takes one second,
			// and with Vitesse 2 it takes half a second.
			lerp = (Time.time - start_time) * Vitesse;
			transform.renderer.material.color = Color.Lerp(Color.black, Color.grey, lerp);
		
			// At lerp 1 the colour has reached grey, so the fade stops and the logo fade begins.
			if(lerp >= 1)
			{
				fin_fondu = true;
				premier_passage = true;
				if(Suite_Logo != null) script_Fondu_Alpha_3.Lancer = true;
			}
		}
		
		
	}
	
}
