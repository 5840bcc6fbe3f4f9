/*
 * Hides the Roseaux_Fond background while a collider named Nom_Collider5 is inside this trigger,
 * and shows it again when that collider leaves, by setting Roseaux_Fond_Visible.
 */
using UnityEngine;

[System.Serializable]
public class Roseaux_Fond_FrstPerso : MonoBehaviour {




public string Nom_Collider5;
public GameObject Roseaux_Fond_Objet;
private Roseaux_Fond Script_Roseaux_Fond;
public Roseaux_Fond_FrstPerso()
{
Nom_Collider5 = "xxx";
}

public virtual void Awake(){
Script_Roseaux_Fond = (Roseaux_Fond) Roseaux_Fond_Objet.GetComponent(typeof(Roseaux_Fond));
}

public virtual void OnTriggerEnter(Collider detection){
string Name_Collider = detection.gameObject.name;
	// Matches by exact object name; any other collider is ignored.
	if (Name_Collider == Nom_Collider5) 		{
	Script_Roseaux_Fond.Roseaux_Fond_Visible = false;
	}
	else
	{
	}
}

public virtual void OnTriggerExit (Collider detection){
string Name_Collider = detection.gameObject.name;
	if (Name_Collider == Nom_Collider5) 		{
	Script_Roseaux_Fond.Roseaux_Fond_Visible = true;
	}
	else
	{
	}
}

public virtual void Main(){

}
}
