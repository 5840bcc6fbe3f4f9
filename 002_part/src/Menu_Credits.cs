/*
 * Runs a credits entry in a menu as a two-state toggle driven by mouse clicks. The first click
 * starts a timed slide toward Menu_Destination. When the slide ends, Update swaps this object's
 * texture and starts a fade-in of the credits page. The next click fades the page out, then
 * restores the texture and start position and hands control back to Menu_1. Update drives both the
 * slide and the fade through the shared flags selected and lancer_fondu_page, and the coroutines
 * wait on lancer_fondu_page.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menu_Credits : MonoBehaviour
{
	public GameObject Menu_Objet;
	public string Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";
	public Transform Menu_Destination;
	public float Menu_Deplacement_Temps = 3;
	public string Menu_Correction_Sens = "Z";
	public float Menu_Correction = -0.5f;
	public GameObject Page_Credits_Objet;
	public Texture2D Credits_Return_Texture;
	public Texture2D Credits_Page_1_Texture;
	public float Offset_Alpha_Depart = 0.5f;
	public float Vitesse_Fondu_Icones = 0.5f;
	public bool Debug_On;
	private GameObject curseur_gestion_objet;
	private Menu_1 script_Menu_1;
	private Curseur_Gestion_1 script_Curseur_Gestion_1;
	/// <summary>
	/// False means the next click opens the credits, and true means it returns from them.
	/// </summary>
	private bool mode_return_NOT_credits;
	private Texture2D credits_texture_originale;
	private Vector3 menu_depart_pos;
	private Vector3 menu_destination_pos;
	private bool selected;
	private float select_depart;
	private bool lancer_fondu_page;
	/// <summary>
	/// Chooses the fade direction in Update: true fades in, false fades out.
	/// </summary>
	private bool lancer_fondu_allume = true;
	private Renderer page_credits_renderer;
	private float fondu_depart;
	private float lerp;
	private float alpha;

	public virtual void Awake()
	{
		script_Menu_1 = (Menu_1)Menu_Objet.GetComponent(typeof(Menu_1));
		curseur_gestion_objet = GameObject.Find(Curseur_Gestion_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
		page_credits_renderer = Page_Credits_Objet.renderer;
		script_Menu_1.fnc_position_exit();
	}

	public virtual void Start()
	{
		menu_depart_pos = transform.localPosition;
		menu_destination_pos = Menu_Destination.localPosition;
		// Keeps the texture shown before any click so the return path can put it back.
		credits_texture_originale = ((Renderer)this.gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture as Texture2D;
		// Adds Menu_Correction to one axis of the destination. Any value other than X, x, Y or y
		// falls to the z axis.
		switch (Menu_Correction_Sens)
		{
			case "X":
			{
				menu_destination_pos.x = menu_destination_pos.x + Menu_Correction;
				break;
			}
			case "x":
			{
				menu_destination_pos.x = menu_destination_pos.x + Menu_Correction;
				break;
			}
			case "Y":
			{
				menu_destination_pos.y = menu_destination_pos.y + Menu_Correction;
				break;
			}
			case "y":
			{
				menu_destination_pos.y = menu_destination_pos.y + Menu_Correction;
				break;
			}
			case "Z":
			{
				menu_destination_pos.z = menu_destination_pos.z + Menu_Correction;
				break;
			}
			case "z":
			{
				menu_destination_pos.z = menu_destination_pos.z + Menu_Correction;
				break;
			}
			default:
			{
				menu_destination_pos.z = menu_destination_pos.z + Menu_Correction;
				break;
			}
		}
		// Hides the page at startup, so it only appears after the fade-in starts.
		Efface_Page_Credits();
		Page_Credits_Objet.renderer.material.mainTexture = Credits_Page_1_Texture;
	}

	public virtual void Update()
	{
		if (selected == true)
		{
			// Vector3.Lerp clamps its factor to 1, so the position lands exactly on the
			// destination once Menu_Deplacement_Temps has passed, and the equality check below
			// then succeeds. With 3 s, the object is halfway after 1.5 s.
			transform.localPosition = Vector3.Lerp(menu_depart_pos, menu_destination_pos, (Time.time - select_depart) / Menu_Deplacement_Temps);
			if (transform.localPosition == menu_destination_pos)
			{
				selected = false;
				fcn_Lancement_Affichage();
			}
		}
		if (lancer_fondu_page == true)
		{
			if (lancer_fondu_allume == true)
			{
				// Starts from Offset_Alpha_Depart. With 0.5 and a speed of 0.5, lerp reaches 1
				// after 1 s, while a fade-out from 1 reaches 0 after 2 s.
				lerp = Offset_Alpha_Depart + ((Time.time - fondu_depart) * Vitesse_Fondu_Icones);
			}
			else
			{
				lerp = 1 - ((Time.time - fondu_depart) * Vitesse_Fondu_Icones);
			}
			// Mathf.Lerp clamps, so alpha equals lerp held to the range 0 to 1.
			alpha = Mathf.Lerp(0, 1f, lerp);
			Color couleur = page_credits_renderer.material.color;
			couleur.a = alpha;
			page_credits_renderer.material.color = couleur;
			if (lerp >= 1 && lancer_fondu_allume == true)
			{
				lancer_fondu_page = false;
			}
			if (lerp <= 0 && lancer_fondu_allume == false)
			{
				lancer_fondu_page = false;
			}
		}
	}

	public virtual IEnumerator OnMouseDown()
	{
		if (mode_return_NOT_credits == false)
		{
			mode_return_NOT_credits = true;
			lancer_fondu_allume = true;
			script_Menu_1.fnc_position_enter("credits");
			script_Menu_1.fnc_selection_efface_autre("credits");
			select_depart = Time.time;
			selected = true;
		}
		else
		{
			// Starts the fade-out and waits until Update clears lancer_fondu_page before hiding
			// the page and resetting position.
			mode_return_NOT_credits = false;
			lancer_fondu_allume = false;
			fondu_depart = Time.time;
			lancer_fondu_page = true;
			while (lancer_fondu_page)
			{
				yield return null;
			}
			Efface_Page_Credits();
			((Renderer)this.gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture = credits_texture_originale;
			transform.localPosition = menu_depart_pos;
			script_Menu_1.Affichage_Colliders_Menu();
			script_Menu_1.fnc_PAS_selection();
			script_Menu_1.fnc_position_exit();
		}
	}

	public virtual void OnMouseEnter()
	{
		script_Curseur_Gestion_1.fnc_curseur_normal();
		script_Menu_1.fnc_position_enter("credits");
	}

	public virtual void OnMouseExit()
	{
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
		script_Menu_1.fnc_position_exit();
	}

	public virtual void fcn_Lancement_Affichage()
	{
		((Renderer)this.gameObject.GetComponentInChildren(typeof(Renderer))).material.mainTexture = Credits_Return_Texture;
		StartCoroutine(Affiche_Page());
	}

	public virtual void Efface_Page_Credits()
	{
		page_credits_renderer.enabled = false;
	}

	public virtual IEnumerator Affiche_Page()
	{
		Color couleur = page_credits_renderer.material.color;
		// Alpha is zeroed before enabling the renderer, so the page does not show at full opacity
		// for a frame.
		couleur.a = 0;
		page_credits_renderer.material.color = couleur;
		page_credits_renderer.enabled = true;
		fondu_depart = Time.time;
		lancer_fondu_page = true;
		while (lancer_fondu_page)
		{
			yield return null;
		}
	}

	public virtual void Main()
	{
	}
}
