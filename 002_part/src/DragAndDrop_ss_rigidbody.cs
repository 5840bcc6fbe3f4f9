/*
 * OnMouseDown keeps the object's screen depth and its offset from the cursor. OnMouseDrag moves
 * the object to the cursor, unprojected at that depth plus the offset, on every axis and with no
 * collision checks.
 */
using UnityEngine;

[System.Serializable]
public class DragAndDrop_ss_rigidbody : MonoBehaviour
{
	public object screenSpace;
	public object offset;
	public virtual void OnMouseDown ()
	{
		screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ((Vector3)screenSpace).z));
	}
	

	public virtual void OnMouseDrag ()
	{
		Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, ((Vector3)screenSpace).z);
		transform.position = Camera.main.ScreenToWorldPoint(curScreenSpace) + (Vector3)offset;
	}
}
