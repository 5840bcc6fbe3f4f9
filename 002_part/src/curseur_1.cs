/*
 * Shows cursorTexture as the mouse cursor while the pointer is over this object's collider, and
 * restores the system cursor when it leaves.
 */
using System;

using UnityEngine;
using Boo.Lang;

[Serializable]
public class curseur_1 : MonoBehaviour
{   public Texture2D cursorTexture;
    public CursorMode cursorMode;
    public Vector2 hotSpot;
    public curseur_1()
    {
        this.cursorMode = CursorMode.Auto;
        this.hotSpot = Vector2.zero;
    }

    public virtual void OnMouseEnter()
    {
        Cursor.SetCursor(this.cursorTexture, this.hotSpot, this.cursorMode);
        return;
    }

    public virtual void OnMouseExit()
    {
        // A null texture makes Unity go back to the default hardware cursor.
        Cursor.SetCursor((Texture2D)null, Vector2.zero, this.cursorMode);
        return;
    }

    public virtual void Main()
    {
    }

}
