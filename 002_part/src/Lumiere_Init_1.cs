/*
 * Records the light's startup intensity and whether its shadows are soft into public fields, then
 * enables the object's Halo component by name.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Lumiere_Init_1 : MonoBehaviour
{
    public float Lumiere_Intensite_Originale;
    public bool Ombres_Soft_NOT_Hard;
    private Light soleil_light;
    public void Awake ()
    {
        soleil_light = ((Light) transform.GetComponent(typeof(Light)));
        Lumiere_Intensite_Originale = soleil_light.intensity;
        if (soleil_light.shadows == LightShadows.Soft) Ombres_Soft_NOT_Hard = true;
         else Ombres_Soft_NOT_Hard = false;
        RuntimeServices.SetProperty(gameObject.GetComponent("Halo"), "enabled", true);
    }
}
