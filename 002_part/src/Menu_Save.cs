/*
 * Drives a save button in a Unity menu and the eight save slots it reveals, reading and writing
 * slot data through the ZDatabase singleton. The first click slides the button from its start
 * position to a corrected destination; when it arrives, the button's texture is swapped and the
 * slot icons and date labels fade in. A second click fades them out, hides them, and snaps the
 * button back. Update drives the slide and the fade from two shared flag sets,
 * selected/select_depart and lancer_fondu_icones/lancer_fondu_allume/fondu_depart. Clicks and
 * Sauvegarde_Icone do nothing while "ZD_SAV_Niveau" holds 0, and Start writes 0 there.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Menu_Save : MonoBehaviour
{
	public GameObject Menu_Objet;
	/// <summary>
	/// Looked up with GameObject.Find in Awake, so it must name an active object carrying
	/// Curseur_Gestion_1; otherwise the GetComponent call in Awake throws on the null result.
	/// </summary>
	public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";
	public Transform Menu_Destination;
	/// <summary>
	/// Length of the slide in seconds; Update divides elapsed time by it to get the interpolation
	/// factor.
	/// </summary>
	public float Menu_Deplacement_Temps;
	/// <summary>
	/// Axis letter choosing which coordinate of the destination gets Menu_Correction added; upper
	/// and lower case both work, and any other value falls back to Z.
	/// </summary>
	public string Menu_Correction_Sens = "Z";
	public float Menu_Correction;
	public Texture2D Save_Return_Texture;
	public Texture2D Icone_Texture_Vide;
	public GameObject MouseRight_Del;
	public GameObject Icone_Save_1;
	public GameObject Icone_Save_2;
	public GameObject Icone_Save_3;
	public GameObject Icone_Save_4;
	public GameObject Icone_Save_5;
	public GameObject Icone_Save_6;
	public GameObject Icone_Save_7;
	public GameObject Icone_Save_8;
	public GameObject Date_Save_1;
	public GameObject Date_Save_2;
	public GameObject Date_Save_3;
	public GameObject Date_Save_4;
	public GameObject Date_Save_5;
	public GameObject Date_Save_6;
	public GameObject Date_Save_7;
	public GameObject Date_Save_8;
	/// <summary>
	/// Alpha the fade-in starts from; the fade-out always starts from 1.
	/// </summary>
	public float Offset_Alpha_Depart = 0.5f;
	/// <summary>
	/// Alpha change per second. With 0.5 and a start of 0.5, the fade-in takes one second and the
	/// fade-out takes two.
	/// </summary>
	public float Vitesse_Fondu_Icones = 0.5f;
	public bool Debug_On;
	/// <summary>
	/// Flips on each accepted click: false means the next click opens the slots, true means it
	/// closes them.
	/// </summary>
	private bool save_return_en_cours;
	/// <summary>
	/// Captured in Start so that closing can undo the swap to Save_Return_Texture made in
	/// fcn_Lancement_Save.
	/// </summary>
	private Texture2D save_texture_originale;
	private GameObject curseur_gestion_objet;
	private Menu_1 script_Menu_1;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	private Vector3 menu_depart_pos;
	private Vector3 menu_destination_pos;
	private bool selected;
	private float select_depart;
	private bool lancer_fondu_icones;
	/// <summary>
	/// Fade direction read by Update: true raises alpha, false lowers it.
	/// </summary>
	private bool lancer_fondu_allume = true;
	private float fondu_depart;
	private float lerp;
	private float alpha;
	/// <summary>
	/// Scratch fields shared by Sauvegarde_Icone and both Lecture methods, which overwrite
	/// ZD_SAV_Niveau and ZD_SAV_LogoScene on every call.
	/// </summary>
	private int ZD_SAV_Niveau;
	private Vector3 ZD_SAV_LocalPosition;
	private Vector3 ZD_SAV_LocalRotation;
	private Texture2D ZD_SAV_PhotoSav;
	private Texture2D ZD_SAV_LogoScene;
	private int ZD_SAV_Nb_Enigmes;
	private bool[] ZD_SAV_Enigme;
	/// <summary>
	/// Loop counter kept as a field and reused by several methods.
	/// </summary>
	private int int_i;
	private string l_heure = "xxx";
	private string la_date = "xxx";
	public virtual void Awake()
	{
		// Caches the components used by the hover, click and close handlers; Menu_Objet must carry
		// a Menu_1.
		script_Menu_1 = (Menu_1)Menu_Objet.GetComponent(typeof(Menu_1));
		curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
	}
	public virtual void Start()
	{
		// Start position captured before anything moves; the slide interpolates from it and
		// closing snaps back to it.
		menu_depart_pos = transform.localPosition;
		menu_destination_pos = Menu_Destination.localPosition;
		save_texture_originale = ((Renderer)gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture as Texture2D;
			// Example: destination z of 2, Menu_Correction of 0.5 and sense "z" give a target z of
			// 2.5.
			if (Menu_Correction_Sens == "X") menu_destination_pos.x = menu_destination_pos.x + Menu_Correction; else if (Menu_Correction_Sens == "x") menu_destination_pos.x = menu_destination_pos.x + Menu_Correction; else if (Menu_Correction_Sens == "Y") menu_destination_pos.y = menu_destination_pos.y + Menu_Correction; else if (Menu_Correction_Sens == "y") menu_destination_pos.y = menu_destination_pos.y + Menu_Correction; else if (Menu_Correction_Sens == "Z") menu_destination_pos.z = menu_destination_pos.z + Menu_Correction; else if (Menu_Correction_Sens == "z") menu_destination_pos.z = menu_destination_pos.z + Menu_Correction; else menu_destination_pos.z = menu_destination_pos.z + Menu_Correction;
		script_Menu_1.fnc_position_exit();
		// The slots are hidden first, then filled with each slot's logo and date, so they stay
		// hidden until the slide finishes.
		Efface_Icones_Save();
		Lecture_Sauvegardes();
		// Resets the current level to 0, so clicks and saves are ignored until a non-zero level is
		// written under this key.
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_Niveau", 0);
	}
	public virtual void Update()
	{
		if (selected)
		{
			// Factor is (now - select_depart) / Menu_Deplacement_Temps, and Lerp clamps it at 1.
			// With 0.5 s, the button is halfway after 0.25 s and exactly on target from 0.5 s,
			// which lets the equality test pass.
			transform.localPosition = Vector3.Lerp(menu_depart_pos, menu_destination_pos, (Time.time - select_depart) / Menu_Deplacement_Temps);
			if (transform.localPosition == menu_destination_pos)
			{
				selected = false;
				// Runs once per opening, because selected is cleared first.
				fcn_Lancement_Save();
			}
		}
		if (lancer_fondu_icones)
		{
			// Fade-in gives Offset + elapsed × speed, and fade-out gives 1 − elapsed × speed. With
			// 0.5 and 0.5 at 0.4 s, the results are 0.7 in and 0.8 out.
			if (lancer_fondu_allume) lerp = Offset_Alpha_Depart + ((Time.time - fondu_depart) * Vitesse_Fondu_Icones); else lerp = 1 - ((Time.time - fondu_depart) * Vitesse_Fondu_Icones);
			// Mathf.Lerp clamps its factor, so alpha stays within 0..1 even when lerp overshoots.
			alpha = Mathf.Lerp(0f, 1f, lerp);
			// The same alpha goes to the delete hint, the eight icons and the eight dates; each
			// colour is read, changed and written back so RGB is kept.
			Color color = MouseRight_Del.renderer.material.color;
			color.a = alpha;
			MouseRight_Del.renderer.material.color = color;
			color = Icone_Save_1.renderer.material.color;
			color.a = alpha;
			Icone_Save_1.renderer.material.color = color;
			color = Icone_Save_2.renderer.material.color;
			color.a = alpha;
			Icone_Save_2.renderer.material.color = color;
			color = Icone_Save_3.renderer.material.color;
			color.a = alpha;
			Icone_Save_3.renderer.material.color = color;
			color = Icone_Save_4.renderer.material.color;
			color.a = alpha;
			Icone_Save_4.renderer.material.color = color;
			color = Icone_Save_5.renderer.material.color;
			color.a = alpha;
			Icone_Save_5.renderer.material.color = color;
			color = Icone_Save_6.renderer.material.color;
			color.a = alpha;
			Icone_Save_6.renderer.material.color = color;
			color = Icone_Save_7.renderer.material.color;
			color.a = alpha;
			Icone_Save_7.renderer.material.color = color;
			color = Icone_Save_8.renderer.material.color;
			color.a = alpha;
			Icone_Save_8.renderer.material.color = color;
			color = Date_Save_1.renderer.material.color;
			color.a = alpha;
			Date_Save_1.renderer.material.color = color;
			color = Date_Save_2.renderer.material.color;
			color.a = alpha;
			Date_Save_2.renderer.material.color = color;
			color = Date_Save_3.renderer.material.color;
			color.a = alpha;
			Date_Save_3.renderer.material.color = color;
			color = Date_Save_4.renderer.material.color;
			color.a = alpha;
			Date_Save_4.renderer.material.color = color;
			color = Date_Save_5.renderer.material.color;
			color.a = alpha;
			Date_Save_5.renderer.material.color = color;
			color = Date_Save_6.renderer.material.color;
			color.a = alpha;
			Date_Save_6.renderer.material.color = color;
			color = Date_Save_7.renderer.material.color;
			color.a = alpha;
			Date_Save_7.renderer.material.color = color;
			color = Date_Save_8.renderer.material.color;
			color.a = alpha;
			Date_Save_8.renderer.material.color = color;
			// The fade ends when lerp reaches 1 going up or 0 going down; the closing coroutine
			// waits on this flag.
			if (!(lerp < 1) && lancer_fondu_allume) lancer_fondu_icones = false;
			if (!(lerp > 0) && !lancer_fondu_allume) lancer_fondu_icones = false;
		}
	}
	/// <summary>
	/// Runs as a coroutine so the close branch can wait for the fade-out before hiding anything.
	/// </summary>
	public virtual IEnumerator OnMouseDown()
	{
		ZD_SAV_Niveau = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_Niveau", 0);
		// A level of 0 blocks both opening and closing.
		if (ZD_SAV_Niveau == 0) yield break;
		if (!save_return_en_cours)
		{
			save_return_en_cours = true;
			// Slot buttons are switched to save mode before they become clickable.
			Icone_Mode_Save();
			// Sets only the direction; the fade clock starts in Affiche_Icones_Save once the slide
			// ends.
			lancer_fondu_allume = true;
			script_Menu_1.fnc_selection_efface_autre("save");
			// Start time of the slide read by Update.
			select_depart = Time.time;
			selected = true;
		}
		else
		{
			save_return_en_cours = false;
			lancer_fondu_allume = false;
			// Restarts the clock so the fade-out in Update counts from 1 downwards.
			fondu_depart = Time.time;
			lancer_fondu_icones = true;
			while (lancer_fondu_icones) yield return null;
			// Runs only after Update has cleared lancer_fondu_icones, so the slots are hidden at
			// alpha 0.
			Efface_Icones_Save();
			((Renderer)gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture = save_texture_originale;
			// The return is instant; only the opening slides.
			transform.localPosition = menu_depart_pos;
			script_Menu_1.Affichage_Colliders_Menu();
			script_Menu_1.fnc_PAS_selection();
			script_Menu_1.fnc_position_exit();
		}
	}
	public virtual void OnMouseEnter()
	{
		// Hovering sets the normal cursor and reports "save" to Menu_1; OnMouseExit reverses both.
		script_Curseur_Gestion_1.fnc_curseur_normal();
		script_Menu_1.fnc_position_enter("save");
	}
	public virtual void OnMouseExit()
	{
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
		script_Menu_1.fnc_position_exit();
	}
	/// <summary>
	/// Called by Update when the slide arrives: the button shows Save_Return_Texture while the
	/// slots are open, then the slots are shown.
	/// </summary>
	public virtual void fcn_Lancement_Save()
	{
		((Renderer)gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture = Save_Return_Texture;
		Affiche_Icones_Save();
	}
	/// <summary>
	/// Disabling the collider on each icon's parent stops slot clicks, and the renderers hide the
	/// hint, icons and dates.
	/// </summary>
	public virtual void Efface_Icones_Save()
	{
		Icone_Save_1.transform.parent.collider.enabled = false;
		Icone_Save_2.transform.parent.collider.enabled = false;
		Icone_Save_3.transform.parent.collider.enabled = false;
		Icone_Save_4.transform.parent.collider.enabled = false;
		Icone_Save_5.transform.parent.collider.enabled = false;
		Icone_Save_6.transform.parent.collider.enabled = false;
		Icone_Save_7.transform.parent.collider.enabled = false;
		Icone_Save_8.transform.parent.collider.enabled = false;
		MouseRight_Del.renderer.enabled = false;
		Icone_Save_1.renderer.enabled = false;
		Icone_Save_2.renderer.enabled = false;
		Icone_Save_3.renderer.enabled = false;
		Icone_Save_4.renderer.enabled = false;
		Icone_Save_5.renderer.enabled = false;
		Icone_Save_6.renderer.enabled = false;
		Icone_Save_7.renderer.enabled = false;
		Icone_Save_8.renderer.enabled = false;
		Date_Save_1.renderer.enabled = false;
		Date_Save_2.renderer.enabled = false;
		Date_Save_3.renderer.enabled = false;
		Date_Save_4.renderer.enabled = false;
		Date_Save_5.renderer.enabled = false;
		Date_Save_6.renderer.enabled = false;
		Date_Save_7.renderer.enabled = false;
		Date_Save_8.renderer.enabled = false;
	}
	/// <summary>
	/// Enables the slot colliders and renderers and starts the fade-in. Update's fade block follows
	/// the slide block in the same call, so alpha is set to Offset_Alpha_Depart before the frame is
	/// drawn; the date labels' alpha is set only there.
	/// </summary>
	public virtual void Affiche_Icones_Save()
	{
		Icone_Save_1.transform.parent.collider.enabled = true;
		Icone_Save_2.transform.parent.collider.enabled = true;
		Icone_Save_3.transform.parent.collider.enabled = true;
		Icone_Save_4.transform.parent.collider.enabled = true;
		Icone_Save_5.transform.parent.collider.enabled = true;
		Icone_Save_6.transform.parent.collider.enabled = true;
		Icone_Save_7.transform.parent.collider.enabled = true;
		Icone_Save_8.transform.parent.collider.enabled = true;
		Color color = MouseRight_Del.renderer.material.color;
		color.a = 0;
		MouseRight_Del.renderer.material.color = color;
		color = Icone_Save_1.renderer.material.color;
		color.a = 0;
		Icone_Save_1.renderer.material.color = color;
		color = Icone_Save_2.renderer.material.color;
		color.a = 0;
		Icone_Save_2.renderer.material.color = color;
		color = Icone_Save_3.renderer.material.color;
		color.a = 0;
		Icone_Save_3.renderer.material.color = color;
		color = Icone_Save_4.renderer.material.color;
		color.a = 0;
		Icone_Save_4.renderer.material.color = color;
		color = Icone_Save_5.renderer.material.color;
		color.a = 0;
		Icone_Save_5.renderer.material.color = color;
		color = Icone_Save_6.renderer.material.color;
		color.a = 0;
		Icone_Save_6.renderer.material.color = color;
		color = Icone_Save_7.renderer.material.color;
		color.a = 0;
		Icone_Save_7.renderer.material.color = color;
		color = Icone_Save_8.renderer.material.color;
		color.a = 0;
		Icone_Save_8.renderer.material.color = color;
		MouseRight_Del.renderer.enabled = true;
		Icone_Save_1.renderer.enabled = true;
		Icone_Save_2.renderer.enabled = true;
		Icone_Save_3.renderer.enabled = true;
		Icone_Save_4.renderer.enabled = true;
		Icone_Save_5.renderer.enabled = true;
		Icone_Save_6.renderer.enabled = true;
		Icone_Save_7.renderer.enabled = true;
		Icone_Save_8.renderer.enabled = true;
		Date_Save_1.renderer.enabled = true;
		Date_Save_2.renderer.enabled = true;
		Date_Save_3.renderer.enabled = true;
		Date_Save_4.renderer.enabled = true;
		Date_Save_5.renderer.enabled = true;
		Date_Save_6.renderer.enabled = true;
		Date_Save_7.renderer.enabled = true;
		Date_Save_8.renderer.enabled = true;
		// Fade-in clock; lancer_fondu_allume was already set true by OnMouseDown.
		fondu_depart = Time.time;
		lancer_fondu_icones = true;
	}
	/// <summary>
	/// Copies the current-state keys into slot chiffre_icone. For slot 3, "ZD_SAV_Niveau" goes to
	/// "ZD_SAV_3_Niveau" and flag 0 goes to "ZD_SAV_3_Enigme_0". Nothing is written when the level
	/// is 0, and the slot display is not refreshed here.
	/// </summary>
	public virtual void Sauvegarde_Icone(int chiffre_icone)
	{
		ZD_SAV_Niveau = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_Niveau", 0);
		if (ZD_SAV_Niveau == 0) return;
		ZD_SAV_LocalPosition = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZD_SAV_LocalPosition");
		ZD_SAV_LocalRotation = MonoSingleton<ZDatabase>.instance.ReadEncVector3("ZD_SAV_LocalRotation");
		ZD_SAV_PhotoSav = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_PhotoSav");
		ZD_SAV_LogoScene = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_LogoScene");
		// Defaults to one puzzle flag when the key is absent; a count of 0 yields an empty array,
		// and no flags are read or written.
		ZD_SAV_Nb_Enigmes = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_Nb_Enigmes", 1);
		ZD_SAV_Enigme = new bool[ZD_SAV_Nb_Enigmes];
		for (int_i = 0; int_i <= ZD_SAV_Nb_Enigmes - 1; int_i++)
		{
			ZD_SAV_Enigme[int_i] = MonoSingleton<ZDatabase>.instance.ReadEncBool("ZD_SAV_Enigme_" + int_i, false);
		}
		// The spaces in the formats are kept, so the stored text is " MM/dd/yyyy  -  HH:mm:ss "
		// with doubled spaces around the dash; the '/' follows the current culture's date
		// separator.
		l_heure = DateTime.Now.ToString(" HH:mm:ss ");
		la_date = DateTime.Now.ToString(" MM/dd/yyyy ");
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_" + chiffre_icone + "_Date", la_date + " - " + l_heure);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_" + chiffre_icone + "_Niveau", ZD_SAV_Niveau);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_" + chiffre_icone + "_LocalPosition", ZD_SAV_LocalPosition);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_" + chiffre_icone + "_LocalRotation", ZD_SAV_LocalRotation);
		// The photo is written only when present, so an earlier photo under this slot's key stays;
		// the logo is written either way.
		if (ZD_SAV_PhotoSav != null) MonoSingleton<ZDatabase>.instance.Write("ZD_SAV_" + chiffre_icone + "_PhotoSav", ZD_SAV_PhotoSav);
		MonoSingleton<ZDatabase>.instance.Write("ZD_SAV_" + chiffre_icone + "_LogoScene", ZD_SAV_LogoScene);
		MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_" + chiffre_icone + "_Nb_Enigmes", ZD_SAV_Nb_Enigmes);
		for (int_i = 0; int_i <= ZD_SAV_Nb_Enigmes - 1; int_i++) MonoSingleton<ZDatabase>.instance.WriteEnc("ZD_SAV_" + chiffre_icone + "_Enigme_" + int_i, ZD_SAV_Enigme[int_i]);
		return;
	}
	/// <summary>
	/// Refreshes one slot's icon and date. A non-zero stored level shows the stored logo and date,
	/// and otherwise Icone_Texture_Vide and "..." are shown. Numbers outside 1..8 still read the
	/// database but change nothing.
	/// </summary>
	public virtual void Lecture_Sauvegarde(int chiffre_icone)
	{
		ZD_SAV_Niveau = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_" + chiffre_icone + "_Niveau", 0);
		string str;
		if (ZD_SAV_Niveau != 0)
		{
			ZD_SAV_LogoScene = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_" + chiffre_icone + "_LogoScene");
			str = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_SAV_" + chiffre_icone + "_Date");
		}
		else
		{
			ZD_SAV_LogoScene = Icone_Texture_Vide;
			str = "...";
		}
		switch (chiffre_icone)
		{
                case 1: Icone_Save_1.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_1.GetComponent(typeof(TextMesh))).text = str; break; case 2: Icone_Save_2.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_2.GetComponent(typeof(TextMesh))).text = str; break; case 3: Icone_Save_3.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_3.GetComponent(typeof(TextMesh))).text = str; break; case 4: Icone_Save_4.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_4.GetComponent(typeof(TextMesh))).text = str; break; case 5: Icone_Save_5.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_5.GetComponent(typeof(TextMesh))).text = str; break; case 6: Icone_Save_6.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_6.GetComponent(typeof(TextMesh))).text = str; break; case 7: Icone_Save_7.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_7.GetComponent(typeof(TextMesh))).text = str; break; case 8: Icone_Save_8.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_8.GetComponent(typeof(TextMesh))).text = str; break;
        }
    }
    /// <summary>
    /// Same refresh for slots 1 to 8 in turn; its key names must match those written by
    /// Sauvegarde_Icone.
    /// </summary>
    public virtual void Lecture_Sauvegardes()
    {
        for (int_i = 1; int_i <= 8; int_i++)
        {
            ZD_SAV_Niveau = MonoSingleton<ZDatabase>.instance.ReadEncInt("ZD_SAV_" + int_i + "_Niveau", 0);
            string str;
            if (ZD_SAV_Niveau != 0)
            {
                ZD_SAV_LogoScene = MonoSingleton<ZDatabase>.instance.ReadTexture2D("ZD_SAV_" + int_i + "_LogoScene");
                str = MonoSingleton<ZDatabase>.instance.ReadEncString("ZD_SAV_" + int_i + "_Date");
            }
            else
            {
                ZD_SAV_LogoScene = Icone_Texture_Vide;
                str = "...";
            }
            switch (int_i)
            {
                case 1: Icone_Save_1.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_1.GetComponent(typeof(TextMesh))).text = str; break; case 2: Icone_Save_2.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_2.GetComponent(typeof(TextMesh))).text = str; break; case 3: Icone_Save_3.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_3.GetComponent(typeof(TextMesh))).text = str; break; case 4: Icone_Save_4.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_4.GetComponent(typeof(TextMesh))).text = str; break; case 5: Icone_Save_5.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_5.GetComponent(typeof(TextMesh))).text = str; break; case 6: Icone_Save_6.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_6.GetComponent(typeof(TextMesh))).text = str; break; case 7: Icone_Save_7.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_7.GetComponent(typeof(TextMesh))).text = str; break; case 8: Icone_Save_8.renderer.material.mainTexture = ZD_SAV_LogoScene; ((TextMesh)Date_Save_8.GetComponent(typeof(TextMesh))).text = str; break;
            }
        }
        return;
    }
    /// <summary>
    /// Clears Mode_Load_NOT_Save on the Menu_Bouton_Save_1 of each icon's parent; OnMouseDown calls
    /// it on every opening.
    /// </summary>
    public virtual void Icone_Mode_Save()
    {
        ((Menu_Bouton_Save_1)Icone_Save_1.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = false;
        ((Menu_Bouton_Save_1)Icone_Save_2.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = false;
        ((Menu_Bouton_Save_1)Icone_Save_3.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = false;
        ((Menu_Bouton_Save_1)Icone_Save_4.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = false;
        ((Menu_Bouton_Save_1)Icone_Save_5.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = false;
        ((Menu_Bouton_Save_1)Icone_Save_6.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = false;
        ((Menu_Bouton_Save_1)Icone_Save_7.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = false;
        ((Menu_Bouton_Save_1)Icone_Save_8.transform.parent.GetComponent(typeof(Menu_Bouton_Save_1))).Mode_Load_NOT_Save = false;
    }
}
