/*
 * Plays Tintement_Clip on the object's audio source every time any collision begins.
 */
using UnityEngine;

[System.Serializable]
public class dome_verre_lampe_collision_1 : MonoBehaviour
{

    public AudioClip Tintement_Clip;
    public bool Debug_On;
    public virtual void Start()
    {
        audio.clip = Tintement_Clip;
    }

    public virtual void OnCollisionEnter()
    {
        audio.Play();
    }
}
