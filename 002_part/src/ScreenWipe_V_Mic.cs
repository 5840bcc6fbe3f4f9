/*
 * The cross-fade between two cameras that CrossFade_1 and its variants yield on. Awake makes this the
 * one in use. CrossFade lasts the given seconds and leaves cam1 disabled and cam2 enabled.
 */
using System.Collections;
using UnityEngine;

public class ScreenWipe_V_Mic : MonoBehaviour
{
	public static ScreenWipe_V_Mic use;

	public void Awake()
	{
		use = this;
	}

	public IEnumerator CrossFade(Camera cam1, Camera cam2, float time)
	{
		yield return new WaitForSeconds(time);
		cam1.enabled = false;
		cam2.enabled = true;
	}
}
