/*
 * While the left button is held, grabs the first rigidbody under the cursor and pulls it toward
 * the point at the grab distance along the mouse ray by setting its velocity. Releasing the button
 * drops it.
 */
using UnityEngine;

[System.Serializable]
public class dragNdrop_col_hits_1 : MonoBehaviour
{
    public float speed = 5;
    public float maxSpeed = 15;

    private Transform dragObj;
    private RaycastHit hit;
    private float length;

    public virtual void Update()
    {
        if (Input.GetMouseButton(0))
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (!(bool)dragObj)
            {
                if (Physics.Raycast(ray, out hit))
                {
                    if ((bool)hit.rigidbody)
                    {
                        dragObj = hit.transform;
                        length = hit.distance;
                    }
                }
            }
            else
            {
                Vector3 vel;
                // Velocity is the gap times speed, capped at maxSpeed: a gap of 2 gives 10, while
                // a gap of 4 gives 20, scaled down to 15.
                vel = (ray.GetPoint(length) - dragObj.position) * speed;
                if (vel.magnitude > maxSpeed) 
                {
                    vel *= maxSpeed / vel.magnitude;
                }
                dragObj.rigidbody.velocity = vel;
            }
        }else dragObj = null;
    }
}
