/// <summary>
/// Spins this object about its local Y axis by rotationSpeed degrees every frame.
/// </summary>
[System.Serializable]
public class rotation : UnityEngine.MonoBehaviour
{
	public float rotationSpeed;
	public rotation()
	{
		this.rotationSpeed = 2F;
	}
	public virtual void Update()
	{
		// The step is per frame, not per second: at 60 fps, 2 degrees gives 120 degrees per
		// second.
		transform.Rotate(new UnityEngine.Vector3(0F, rotationSpeed, 0F));
	}
}
