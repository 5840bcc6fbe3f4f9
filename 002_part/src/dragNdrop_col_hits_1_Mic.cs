/*
 * Does the same velocity drag as dragNdrop_col_hits_1, but on every frame of a drag it also sets
 * the grabbed rigidbody's constraints to freeze rotation only, so it can move on every axis but
 * not spin, and logs the object's name.
 */
using UnityEngine;

[System.Serializable]
public class dragNdrop_col_hits_1_Mic : MonoBehaviour
{
    public float speed = 5;
    public float maxSpeed = 15;
    public bool unFreeze;

    private Transform dragObj;
    private RaycastHit hit;
    private float length;
    private Ray ray = new Ray();
    private Vector3 vel = new Vector3();
	
    public virtual void Update()
    {
        if (Input.GetMouseButton(0))
        {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (dragObj == null)
            {
                if (Physics.Raycast(ray, out hit))
                {
                    if ((bool)hit.rigidbody)
                    {
                        // length stays fixed for the whole drag, so the object keeps its distance
                        // from the camera while following the cursor.
                        dragObj = hit.transform;
                        length = hit.distance;
                    }
                }
            }
            else
            {
                Debug.Log(dragObj.name);
                dragObj.rigidbody.constraints = RigidbodyConstraints.None;
                dragObj.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
                // With speed 5, a target 1 unit away gives velocity 5, and a target 5 units away
                // gives 25, scaled back to maxSpeed 15.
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
