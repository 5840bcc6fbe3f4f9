/*
 * Relays mouse enter, exit and click events to the bout_GNX_1 component on Bouton_Principal_Objet,
 * so a second collider behaves exactly like the main handbook button.
 */
using System;

using UnityEngine;
using Boo.Lang;

[Serializable]
public class bout_GNX_2 : MonoBehaviour
{   public GameObject Bouton_Principal_Objet;
    private bout_GNX_1 script_bout_GNX_1;
    public bout_GNX_2()
    {
    }

    public virtual void Awake()
    {
        // Found by type once in Awake; the event relays below rely on Bouton_Principal_Objet
        // having a bout_GNX_1.
        this.script_bout_GNX_1 = (bout_GNX_1)this.Bouton_Principal_Objet.GetComponent(typeof(bout_GNX_1));
        return;
    }

    public virtual void OnMouseDown()
    {
        this.script_bout_GNX_1.OnMouseDown();
        return;
    }

    public virtual void OnMouseEnter()
    {
        this.script_bout_GNX_1.OnMouseEnter();
        return;
    }

    public virtual void OnMouseExit()
    {
        this.script_bout_GNX_1.OnMouseExit();
        return;
    }

    public virtual void Main()
    {
    }

}
