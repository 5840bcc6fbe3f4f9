/*
 * Lights one material slot of sas_tube_objet while the mouse pointer is over this object and swaps
 * the cursor through the cursor manager. Awake caches the material array and the original material
 * at index_material; entering writes material_allume into that slot, exiting restores the cached
 * original.
 */
using UnityEngine;

[System.Serializable]
public class sas_boutons : MonoBehaviour
{
	public string Curseur_Objet_Nom = "_o_Curseur_Gestion_0";
	
	public GameObject sas_tube_objet;
	
	
	GameObject curseur_objet;
	Curseur_Gestion_1  script_Curseur_Gestion_1;
	
	Material[] mats;
	public Material material_allume;
	public int  index_material;
	
		Material material_eteind;

	public virtual void Awake() 
	{
		mats = sas_tube_objet.renderer.materials;
		material_eteind = mats[index_material];
		
		curseur_objet = GameObject.Find(Curseur_Objet_Nom);
		script_Curseur_Gestion_1 = (Curseur_Gestion_1)curseur_objet.GetComponent(typeof(Curseur_Gestion_1));
	}
	
	
	
	public virtual void Update () {
	
	}
	
	public virtual void OnMouseEnter()
	{
		mats[index_material] = material_allume;
			// The edited array is assigned back to the renderer so the changed slot is applied.
			sas_tube_objet.renderer.materials = mats;
		
		script_Curseur_Gestion_1.fnc_curseur_normal();
	}
	
	public virtual void OnMouseExit()
	{
		mats[index_material] = material_eteind;
			sas_tube_objet.renderer.materials = mats;
		
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
	}
}
