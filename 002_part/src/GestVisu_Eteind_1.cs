/*
 * Whenever Zone_Nom changes, hides every object tagged with one of the names in the TagsInvisibles
 * list of the child named Zone_Nom. It does this by disabling the object's own renderers or, when
 * it has none, its descendants' renderers.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class GestVisu_Eteind_1 : MonoBehaviour
{
	public string Zone_Nom;

	public bool Debug_On;

	private string zone_nom_traitee;

	private GameObject[] tag_objets;

	private Renderer[] tag_renderers;

	private Transform Zone_Nom_Child;

	private int int_i_total;

	private int int_i;

	private int int_j_total;

	private int int_j;

	private int int_k_total;

	private int int_k;

	public GestVisu_Eteind_1()
	{
		this.Zone_Nom = "xxx";
		this.zone_nom_traitee = "xxx";
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Runs once per change of Zone_Nom; both fields start equal. zone_nom_traitee is updated
		// first, so a failed lookup waits for the next change.
		if (this.Zone_Nom != this.zone_nom_traitee)
		{
			this.zone_nom_traitee = this.Zone_Nom;
			this.Zone_Nom_Child = transform.FindChild(this.Zone_Nom);
			// The child is searched by name under this transform and must exist, since
			// GetComponent is called on the result.
			GestVisu_Zone_1 zone_script = (GestVisu_Zone_1)this.Zone_Nom_Child.GetComponent(typeof(GestVisu_Zone_1));
			if (zone_script != null)
			{
				this.int_i_total = zone_script.TagsInvisibles.Length;
				if (this.int_i_total > 0)
				{
					this.int_i = 0;
					while (this.int_i < this.int_i_total)
					{
						string str = zone_script.TagsInvisibles[this.int_i];
						// A null result stops the whole tag loop, so later tags in the list stay
						// visible.
						if (GameObject.FindGameObjectsWithTag(str) == null)
						{
							break;
						}
						this.tag_objets = GameObject.FindGameObjectsWithTag(str);
						this.int_j_total = this.tag_objets.Length;
						if (this.int_j_total > 0)
						{
							this.int_j = 0;
							while (this.int_j < this.int_j_total)
							{
								this.tag_renderers = this.tag_objets[this.int_j].GetComponents<Renderer>();
								this.int_k_total = this.tag_renderers.Length;
								if (this.int_k_total > 0)
								{
									this.int_k = 0;
									while (this.int_k < this.int_k_total)
									{
										this.tag_renderers[this.int_k].enabled = false;
										this.int_k++;
									}
								}
								else
								{
									// For parent objects without a renderer, their active
									// descendants are hidden instead.
									this.tag_renderers = this.tag_objets[this.int_j].GetComponentsInChildren<Renderer>();
									this.int_k_total = this.tag_renderers.Length;
									if (this.int_k_total > 0)
									{
										this.int_k = 0;
										while (this.int_k < this.int_k_total)
										{
											this.tag_renderers[this.int_k].enabled = false;
											this.int_k++;
										}
									}
								}
								this.int_j++;
							}
						}
						this.int_i++;
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
