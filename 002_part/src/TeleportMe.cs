/// <summary>
/// Moves the object carrying this script between paired teleport pads. Entering a trigger tagged
/// teleporter1_1, teleporter1_2, teleporter2_1 or teleporter2_2 plays TelepSound, waits 0.8 s, then
/// sets this transform to the partner pad's spawn point: 1_1 sends to SpawnPoint1_2 and 1_2 back to
/// SpawnPoint1_1, and the 2_x pair works the same way. OnTriggerEnter runs as a coroutine, so its
/// waits don't stall the frame.
/// </summary>
[System.Serializable]
public class TeleportMe : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip TelepSound;
	public UnityEngine.GameObject SpawnPoint1_1;
	public UnityEngine.GameObject SpawnPoint1_2;
	public UnityEngine.GameObject SpawnPoint2_1;
	public UnityEngine.GameObject SpawnPoint2_2;
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
	{
		// Volume and pitch are reset to 1 on every trigger entry, even when the collider carries
		// none of the four tags.
		audio.volume = 1;
		audio.pitch = 1;
		bool isTeleporter1_1 = other.gameObject.tag == "teleporter1_1";
		if (isTeleporter1_1)
		{
			audio.PlayOneShot(this.TelepSound);
			// The sound starts before the move, so it plays through the 0.8 s delay.
			yield return new UnityEngine.WaitForSeconds(0.8f);
			transform.position = this.SpawnPoint1_2.transform.position;
			// This wait only delays the end of this coroutine; each new trigger entry still starts
			// its own coroutine.
			yield return new UnityEngine.WaitForSeconds(1.5f);
		}
		bool isTeleporter1_2 = other.gameObject.tag == "teleporter1_2";
		if (isTeleporter1_2)
		{
			audio.PlayOneShot(this.TelepSound);
			yield return new UnityEngine.WaitForSeconds(0.8f);
			transform.position = this.SpawnPoint1_1.transform.position;
			yield return new UnityEngine.WaitForSeconds(1.5f);
		}
		bool isTeleporter2_1 = other.gameObject.tag == "teleporter2_1";
		if (isTeleporter2_1)
		{
			audio.PlayOneShot(this.TelepSound);
			yield return new UnityEngine.WaitForSeconds(0.8f);
			transform.position = this.SpawnPoint2_2.transform.position;
			yield return new UnityEngine.WaitForSeconds(1.5f);
		}
		bool isTeleporter2_2 = other.gameObject.tag == "teleporter2_2";
		if (isTeleporter2_2)
		{
			audio.PlayOneShot(this.TelepSound);
			yield return new UnityEngine.WaitForSeconds(0.8f);
			transform.position = this.SpawnPoint2_1.transform.position;
			yield return new UnityEngine.WaitForSeconds(1.5f);
		}
	}
}
