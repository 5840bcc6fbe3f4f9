/*
 * Scrolls up to ten texture pages upward using two moving quads, Page_A and Page_B, then loads
 * Nom_Niveau_Suivant. The quads travel between the bottom and top positions marked by where Page_A
 * and Page_C sit at wake-up. Awake fixes positions and starting textures, Start hides the pages,
 * and Update waits for Lancer_Generique. Page_B first rises from the centre, so the two quads stay
 * half a cycle apart. Each time one reaches the top, the page counter advances and that quad jumps
 * back to the bottom with the next texture.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Generique_StarWars : MonoBehaviour
{
	public bool Lancer_Generique;

	public GameObject Page_C;

	public GameObject Page_B;

	public GameObject Page_A;

	public Texture2D Page_1_Text;

	public Texture2D Page_2_Text;

	public Texture2D Page_3_Text;

	public Texture2D Page_4_Text;

	public Texture2D Page_5_Text;

	public Texture2D Page_6_Text;

	public Texture2D Page_7_Text;

	public Texture2D Page_8_Text;

	public Texture2D Page_9_Text;

	public Texture2D Page_10_Text;

	public int Num_Premiere_Page;

	public int Num_Derniere_Page;

	public float Generique_Deplacement_Temps;

	public string Nom_Niveau_Suivant;

	public bool Debug_On;

	/// <summary>
	/// Recorded in Awake from the scene layout: Page_C marks the top, Page_B the centre and Page_A
	/// the bottom, so the quads must be placed that way.
	/// </summary>
	private Vector3 pos_page_haut;

	private Vector3 pos_page_centre;

	private Vector3 pos_page_bas;

	private int page_index;

	/// <summary>
	/// Exclusive stop value: the counter reaching it ends the credits.
	/// </summary>
	private int page_index_arret;

	private Texture2D page_bas_texture;

	private bool premier_passage;

	private bool page_B_en_haut;

	private float depart_time_A;

	private float depart_time_B;

	public Generique_StarWars()
	{
		this.Num_Premiere_Page = 1;
		this.Num_Derniere_Page = 1;
		this.Nom_Niveau_Suivant = "xxx";
		this.page_index = 1;
		this.page_index_arret = 1;
	}

	public virtual void Awake()
	{
		// Num_Derniere_Page 3 gives 4. Anything from 10 up is capped to 11, since only ten
		// textures exist.
		this.page_index_arret = this.Num_Derniere_Page + 1;
		if (this.page_index_arret >= 11)
		{
			this.page_index_arret = 11;
		}
		this.pos_page_haut = this.Page_C.transform.position;
		this.pos_page_centre = this.Page_B.transform.position;
		this.pos_page_bas = this.Page_A.transform.position;
		this.page_index = this.Num_Premiere_Page;
		// Page_A gets the first page and Page_B the one before it, so starting at 1 leaves Page_B
		// blank. Values outside 1..10 leave the materials unchanged.
		switch (this.page_index)
		{
		case 1:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", null);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_1_Text);
			break;
		}
		case 2:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_1_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_2_Text);
			break;
		}
		case 3:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_2_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_3_Text);
			break;
		}
		case 4:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_3_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_4_Text);
			break;
		}
		case 5:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_4_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_5_Text);
			break;
		}
		case 6:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_5_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_6_Text);
			break;
		}
		case 7:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_6_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_7_Text);
			break;
		}
		case 8:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_7_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_8_Text);
			break;
		}
		case 9:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_8_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_9_Text);
			break;
		}
		case 10:
		{
			this.Page_C.renderer.material.SetTexture("_MainTex", null);
			this.Page_B.renderer.material.SetTexture("_MainTex", this.Page_9_Text);
			this.Page_A.renderer.material.SetTexture("_MainTex", this.Page_10_Text);
			break;
		}
		}
		this.premier_passage = true;
		// Page_B uses its half-length centre-to-top path until it first wraps.
		this.page_B_en_haut = false;
	}

	public virtual void Start()
	{
		// The pages stay hidden until the credits are launched, even though Awake has already
		// textured them.
		this.Page_C.renderer.enabled = false;
		this.Page_B.renderer.enabled = false;
		this.Page_A.renderer.enabled = false;
	}

	public virtual void Update()
	{
		if (this.Lancer_Generique)
		{
			if (this.premier_passage)
			{
				// On the first launched frame, show the pages and start both timers together.
				this.Page_C.renderer.enabled = true;
				this.Page_B.renderer.enabled = true;
				this.Page_A.renderer.enabled = true;
				this.depart_time_A = Time.time;
				this.depart_time_B = Time.time;
				this.premier_passage = false;
			}
			// This is checked before this frame's move, so a page that reached the top last frame
			// is recycled now. Vector3.Lerp stops exactly at its end point and Unity's ==
			// tolerates tiny differences, so arrival matches. Only one page step is counted per
			// frame.
			if (this.Page_A.transform.position == this.pos_page_haut || this.Page_B.transform.position == this.pos_page_haut)
			{
				this.page_index++;
				// Trace with pages 1 to 3, stop value 4 and duration T: blank Page_B tops at T/2
				// (counter 2), Page_A at T (3), and Page_B again at 1.5T (4), which loads the next
				// level.
				if (this.page_index >= this.page_index_arret)
				{
					this.Lancer_Generique = false;
					Application.LoadLevel(this.Nom_Niveau_Suivant);
					return;
				}
				switch (this.page_index)
				{
				case 1:
				{
					this.page_bas_texture = this.Page_1_Text;
					break;
				}
				case 2:
				{
					this.page_bas_texture = this.Page_2_Text;
					break;
				}
				case 3:
				{
					this.page_bas_texture = this.Page_3_Text;
					break;
				}
				case 4:
				{
					this.page_bas_texture = this.Page_4_Text;
					break;
				}
				case 5:
				{
					this.page_bas_texture = this.Page_5_Text;
					break;
				}
				case 6:
				{
					this.page_bas_texture = this.Page_6_Text;
					break;
				}
				case 7:
				{
					this.page_bas_texture = this.Page_7_Text;
					break;
				}
				case 8:
				{
					this.page_bas_texture = this.Page_8_Text;
					break;
				}
				case 9:
				{
					this.page_bas_texture = this.Page_9_Text;
					break;
				}
				case 10:
				{
					this.page_bas_texture = this.Page_10_Text;
					break;
				}
				// Reached only for counters below 1, which a Num_Premiere_Page under 0 allows;
				// page 1 is reused.
				default:
				{
					this.page_bas_texture = this.Page_1_Text;
					break;
				}
				}
				// The risen page drops back to the bottom with the new texture and restarts its
				// own timer, keeping its half-cycle offset from the other page.
				if (this.Page_A.transform.position == this.pos_page_haut)
				{
					this.Page_A.transform.position = this.pos_page_bas;
					this.Page_A.renderer.material.SetTexture("_MainTex", this.page_bas_texture);
					this.depart_time_A = Time.time;
				}
				if (this.Page_B.transform.position == this.pos_page_haut)
				{
					// Once set, Page_B keeps the full bottom-to-top path for the rest of the run.
					this.page_B_en_haut = true;
					this.Page_B.transform.position = this.pos_page_bas;
					this.Page_B.renderer.material.SetTexture("_MainTex", this.page_bas_texture);
					this.depart_time_B = Time.time;
				}
			}
			// Generique_Deplacement_Temps must be above 0. With a value of 10, Page_A is halfway
			// up after 5 s.
			this.Page_A.transform.position = Vector3.Lerp(this.pos_page_bas, this.pos_page_haut, (Time.time - this.depart_time_A) / this.Generique_Deplacement_Temps);
			if (!this.page_B_en_haut)
			{
				// The factor 2 covers the shorter centre-to-top distance in half the time. With a
				// value of 10, Page_B arrives after 5 s.
				this.Page_B.transform.position = Vector3.Lerp(this.pos_page_centre, this.pos_page_haut, (Time.time - this.depart_time_B) * 2 / this.Generique_Deplacement_Temps);
			}
			else
			{
				this.Page_B.transform.position = Vector3.Lerp(this.pos_page_bas, this.pos_page_haut, (Time.time - this.depart_time_B) / this.Generique_Deplacement_Temps);
			}
		}
	}

	public virtual void Main()
	{
	}
}
