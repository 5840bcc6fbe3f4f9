/*
 * Stores one integer set in the inspector, Num_chiffre_Objet, and has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class Num_Chiffre : MonoBehaviour {




public int Num_chiffre_Objet;

public virtual void Main(){

}
}
