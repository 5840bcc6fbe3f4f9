/*
 * Each click turns the object by the fixed step angle, negated when sens_horaire is false, about
 * one axis picked by the sens_X_Y_Z letter in either case. Any other string leaves the object
 * unturned.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class RotateObject_Mic : MonoBehaviour
{
    public bool sens_horaire;
    public String sens_X_Y_Z = "X";
    public float angle = 45.0f;


    public virtual void OnMouseDown()
    {
        float pas = angle;
        if (!sens_horaire)
        {
            pas = -angle;
        }

        if (sens_X_Y_Z == "X" || sens_X_Y_Z == "x")
        {
            transform.Rotate(pas, 0, 0);
        }

        if (sens_X_Y_Z == "Y" || sens_X_Y_Z == "y")
        {
            transform.Rotate(0, pas, 0);
        }

        if (sens_X_Y_Z == "Z" || sens_X_Y_Z == "z")
        {
            transform.Rotate(0, 0, pas);
        }
    }
}
