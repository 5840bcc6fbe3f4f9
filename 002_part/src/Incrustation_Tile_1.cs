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
	float x = Offset_X;
	Vector2 offset_x = renderer.material.mainTextureOffset;
	offset_x.x = x;
	renderer.material.mainTextureOffset = offset_x;

	float y = Offset_Y;
	Vector2 offset_y = renderer.material.mainTextureOffset;
	offset_y.y = y;
	renderer.material.mainTextureOffset = offset_y;
	}

}
