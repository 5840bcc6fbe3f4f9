/*
 * Copies a texture's size and pixel colors once, at construction, so later reads never touch the
 * texture. getPixelColor clamps coordinates to the edge and reads the flat array row by row.
 */
using System;
using UnityEngine;

[Serializable]
public class BitmapData
{
    private Color[] pixels;
		
	public BitmapData(Texture2D texture)
	{
		this.height = texture.height;
		this.width = texture.width;
		this.pixels = texture.GetPixels();
	}
	
	public virtual Color getPixelColor (int x, int y) {
		if (x >= this.width) x = this.width - 1;
		if (y >= this.height) y = this.height - 1;
		if (x < 0) x = 0;
		if (y < 0) y = 0;
		// Row-major lookup: in a 4-wide image, (1,2) reads element 2*4+1 = 9.
		return this.pixels[y * this.width + x];
	}
	
	public int height;
	
	public int width;
}
