/*
 * Lists, per zone, the tags whose objects the zone visibility scripts show or hide.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class GestVisu_Zone_1 : MonoBehaviour
{
	public string[] TagsInvisibles;

	public virtual void Main()
	{
	}
}
