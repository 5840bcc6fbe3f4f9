/*
 * Shows or hides this object's renderer according to Roseaux_Fond_Visible, which
 * Roseaux_Fond_FrstPerso sets, and sets the terrain's detail draw distance once in Start.
 */
using UnityEngine;

[System.Serializable]
public class Roseaux_Fond : MonoBehaviour {




public UnityEngine.Terrain Roseaux_Terrain;
public float Roseaux_Distance_Visible;
public bool Roseaux_Fond_Visible;
public bool Debug_On;
private bool precedente_valeur;
public Roseaux_Fond()
{
Roseaux_Distance_Visible = 200;
Roseaux_Fond_Visible = true;
}

public virtual void Start(){
	Roseaux_Terrain.detailObjectDistance = Roseaux_Distance_Visible;
}

public virtual void Update(){
	// precedente_valeur starts false while the flag starts true, so the first Update enables the
	// renderer.
	if (precedente_valeur != Roseaux_Fond_Visible)  		{
		if (Roseaux_Fond_Visible == true) 			{
			transform.renderer.enabled = true;
			precedente_valeur = Roseaux_Fond_Visible;
		}
			else{
			transform.renderer.enabled = false;
			precedente_valeur = Roseaux_Fond_Visible;
		}
	}
}

public virtual void Main(){

}
}
