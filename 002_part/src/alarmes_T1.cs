/*
 * The alarm panel: Nb_Alarmes counts the alarms still sounding, three at start. Inters_Gestion_1
 * lowers it; ON_OFF_pwd opens the door only at 0.
 */
using UnityEngine;

public class alarmes_T1 : MonoBehaviour
{
	public int Nb_Alarmes = 3;
}
