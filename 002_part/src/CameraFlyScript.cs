/// <summary>
/// Moves this object forward along its local Z axis at Speed units per second, whatever the frame
/// rate.
/// </summary>
[System.Serializable]
public class CameraFlyScript : UnityEngine.MonoBehaviour
{
	public int Speed;
	public CameraFlyScript()
	{
		this.Speed = 2;
	}
	public virtual void Update()
	{
		transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * Speed);
	}
}
