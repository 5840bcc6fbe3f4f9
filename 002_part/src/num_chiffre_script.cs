/*
 * Copies the inspector value Num_chiffre into a private field once, in Awake.
 */
using UnityEngine;

[System.Serializable]
public class num_chiffre_script : MonoBehaviour
{
    public int Num_chiffre;
    private int bidon;

    public virtual void Awake()
    {
        bidon = Num_chiffre;
    }

    public virtual void Update()
    {
    }
}
