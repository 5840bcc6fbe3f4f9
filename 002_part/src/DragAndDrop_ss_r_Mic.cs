/*
 * Drags the rigidbody object with the mouse at the depth it had when clicked, moving only the axes
 * whose position-freeze flag is off. OnMouseDown stores the screen depth and the gap between
 * object and cursor, and sets the constraints. OnMouseDrag then places the object at cursor plus
 * offset. Collision callbacks raise flags that Update clears every frame. In a frame where one is
 * raised, the free axes go back to the position saved one drag step earlier instead of following
 * the cursor.
 */
using UnityEngine;

[System.Serializable]
public class DragAndDrop_ss_r_Mic : MonoBehaviour
{
	//liste des action empechées ou autorisées:
	public bool keep_freeze = false; 
	public bool freeze_pos_X = false; 
	public bool freeze_pos_Y = false; 
	public bool freeze_pos_Z = false; 
	public bool freeze_rot_X = false; 
	public bool freeze_rot_Y = false; 
	public bool freeze_rot_Z = false; 
	
	public Transform dragndrop_zone;
	
    /// <summary>
    /// The object's screen position at click time. Its z, the distance from the camera, is reused
    /// every drag frame so the object stays at that depth.
    /// </summary>
    private Vector3 screenSpace = new Vector3();
    private Vector3 offset = new Vector3();
	private Rigidbody myRigidbody;
	
	private float X_pos;
	private float Y_pos;
	private float Z_pos;
	private float Z_pos_mouse;	
	
	private bool IsDragNdropZone_Empty = true;
	private bool MouseDrag = false;
	private bool EnterCollision = false;
	private bool ExitCollision = false;
	
	private Vector3 curPosition = new Vector3();
	private Vector3 old_curPosition = new Vector3();
	
	private Vector3 curScreenSpace = new Vector3();
	
	public virtual void Awake()
	{
		myRigidbody = rigidbody;

	}


    public virtual void OnMouseDown ()
    {

        screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		
		X_pos = Input.mousePosition.x;	
		Y_pos = Input.mousePosition.y;
		Z_pos = screenSpace.z;	

			
		// Example: an object at (2,0,5) with the cursor unprojected at (1.5,0,5) gives offset
		// (0.5,0,0), which OnMouseDrag adds back so the grab point does not snap to the cursor.
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(X_pos, Y_pos, Z_pos));
		if (keep_freeze == false)	myRigidbody.constraints = RigidbodyConstraints.None;
		
		if (keep_freeze == false && freeze_pos_X == true) myRigidbody.constraints |= RigidbodyConstraints.FreezePositionX;	
		if (keep_freeze == false && freeze_pos_Y == true) myRigidbody.constraints |= RigidbodyConstraints.FreezePositionY;
		if (keep_freeze == false && freeze_pos_Z == true) myRigidbody.constraints |= RigidbodyConstraints.FreezePositionZ;
		
		if (keep_freeze == false && freeze_rot_X == true) myRigidbody.constraints |= RigidbodyConstraints.FreezeRotationX;	
		if (keep_freeze == false && freeze_rot_Y == true) myRigidbody.constraints |= RigidbodyConstraints.FreezeRotationY;	
		if (keep_freeze == false && freeze_rot_Z == true) myRigidbody.constraints |= RigidbodyConstraints.FreezeRotationZ;	
		
	
		MouseDrag = true;
    }
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		EnterCollision = true;
	}
	
	public virtual void OnCollisionExit (Collision collision)
	{
		ExitCollision = true;
	}


    public virtual void OnMouseDrag ()
    {
		
		// Collision callbacks run in the physics step and Update clears the flags later in the
		// frame, so only a collision from the current frame blocks the drag.
		if (EnterCollision == true || ExitCollision == true)
		{
			Debug.Log("blocage");
			if (freeze_pos_X == false)
			{			
				Vector3 pos = transform.position;
				pos.x = old_curPosition.x;	
				transform.position = pos;
			}
			
			if (freeze_pos_Y == false)
			{			
				Vector3 pos = transform.position;
				pos.y = old_curPosition.y;	
				transform.position = pos;
			}			
			
			if (freeze_pos_Z == false)
			{			
				Vector3 pos = transform.position;
				pos.z = old_curPosition.z;	
				transform.position = pos;
			}
		}
		else
		{
			Debug.Log("PAS blocage");
		
			// Saved before the new position is computed, so it lags one drag step behind; the
			// blocked branch restores it.
			old_curPosition = curPosition;
			X_pos = Input.mousePosition.x;	
			Y_pos = Input.mousePosition.y;
			Z_pos = screenSpace.z;
			
			Z_pos_mouse = Input.mousePosition.z;
			
	        curScreenSpace = new Vector3(X_pos, Y_pos, Z_pos);
	        // Unprojects the cursor at the click depth and adds the offset; axes whose freeze flag
	        // is set keep their current value.
	        curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
		
			
			if (freeze_pos_X == false)
			{			
				Vector3 pos = transform.position;
				pos.x = curPosition.x;	
				transform.position = pos;
			}
			
			if (freeze_pos_Y == false)
			{			
				Vector3 pos = transform.position;
				pos.y = curPosition.y;	
				transform.position = pos;
			}			
			
			if (freeze_pos_Z == false)
			{			
				Vector3 pos = transform.position;
				pos.z = curPosition.z;	
				transform.position = pos;
			}
			
			
			MouseDrag = true;
		}
    }

    public virtual void Update()
    {
		MouseDrag = false;
		EnterCollision = false;
	    ExitCollision = false;
    }
}
