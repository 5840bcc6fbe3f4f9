/*
 * Gives a menu slider the same cursor swap on hover as the other menu items. Awake looks up the
 * cursor manager by name, and mouse enter and exit call it.
 */
using UnityEngine;

[System.Serializable]
public class Menu_Slider : MonoBehaviour {




public string Curseur_Gestion_Objet_Nom;
public bool Debug_On;
private GameObject curseur_gestion_objet;
private Curseur_Gestion_1 script_Curseur_Gestion_1;
public Menu_Slider()
{
Curseur_Gestion_Objet_Nom = "_o_Curseur_Gestion_0";
}

public virtual void Awake(){
	// An active object with this name must exist, or the GetComponent call below fails on null.
	curseur_gestion_objet  = GameObject.Find(Curseur_Gestion_Objet_Nom);
	script_Curseur_Gestion_1 = (Curseur_Gestion_1) curseur_gestion_objet.GetComponent(typeof(Curseur_Gestion_1));
}

public virtual void OnMouseEnter(){
		script_Curseur_Gestion_1.fnc_curseur_normal();
}

public virtual void OnMouseExit(){
		script_Curseur_Gestion_1.fnc_curseur_main_ouverte();
}

public virtual void Main(){

}
}
