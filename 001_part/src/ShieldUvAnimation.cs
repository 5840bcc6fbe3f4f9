/*
 * Each frame adds scaled frame time to a running total and writes its wrapped value to the
 * material.
 */
using UnityEngine;

public class ShieldUvAnimation : MonoBehaviour
{
    public Material mMaterial;
    public float iSpeed;

    private float mTime;

    private void Start()
    {
        mTime = 0f;
    }

    private void Update()
    {
        mTime = mTime + Time.deltaTime*iSpeed;
        // Repeat keeps the offset in [0,1), so a total of 2.3 writes 0.3.
        mMaterial.SetFloat("_Offset", Mathf.Repeat(mTime, 1f));
    }
}
