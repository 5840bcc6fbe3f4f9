/*
 * In Awake, sets the material's main texture offset from Offset_X and Offset_Y, shifting the
 * texture placement on this renderer.
 */
using System;


using UnityEngine;
		

[System.Serializable]
public class Incrustation_Tile_1 : MonoBehaviour {
	
	// Offset
	public  float Offset_X = 0;
	public	  	  float Offset_Y = 0;

	 public virtual void Main () {}

	//################################

	public virtual void Awake () {
	Vector2 offset_x = renderer.material.mainTextureOffset;
	offset_x.x = Offset_X;
	renderer.material.mainTextureOffset = offset_x;

	// Reads the offset again so the x value just written is kept when y is set.
	Vector2 offset_y = renderer.material.mainTextureOffset;
	offset_y.y = Offset_Y;
	renderer.material.mainTextureOffset = offset_y;
	}

}
