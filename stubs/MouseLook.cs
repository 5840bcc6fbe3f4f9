// Stand-in for the engine's standard-assets MouseLook script: while enabled, each frame it turns its
// transform by the Mouse X and Mouse Y axes times the sensitivities, clamped to the limits.
// Written here from its callers; see the README.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float sensitivityX = 15f, sensitivityY = 15f;
    public float minimumX = -360f, maximumX = 360f, minimumY = -60f, maximumY = 60f;

    protected virtual void Update()
    {
        Vector3 angles = transform.localEulerAngles;
        float turn = Mathf.Clamp(Signed(angles.y) + Input.GetAxis("Mouse X") * sensitivityX, minimumX, maximumX);
        float pitch = Mathf.Clamp(-Signed(angles.x) + Input.GetAxis("Mouse Y") * sensitivityY, minimumY, maximumY);
        transform.localEulerAngles = new Vector3(-pitch, turn, angles.z);
    }

    static float Signed(float angle) => angle > 180f ? angle - 360f : angle;
}
