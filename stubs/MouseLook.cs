// Stand-in for the engine's standard-assets MouseLook script: while enabled, each frame it turns its
// transform by the Mouse X and Mouse Y axes times the sensitivities, clamped to the limits.
// Written here from its callers; see the README.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float sensitivityX = 15f, sensitivityY = 15f;
    public float minimumX = -360f, maximumX = 360f, minimumY = -60f, maximumY = 60f;
    float rotationX, rotationY;
    Quaternion startRotation;

    protected virtual void Start() => startRotation = transform.localRotation;

    protected virtual void Update()
    {
        rotationX = Mathf.Clamp(rotationX + Input.GetAxis("Mouse X") * sensitivityX, minimumX, maximumX);
        rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivityY, minimumY, maximumY);
        transform.localRotation = startRotation * Quaternion.Euler(-rotationY, rotationX, 0f);
    }
}
