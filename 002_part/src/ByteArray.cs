/*
 * Gathers bytes written one at a time into an in-memory stream. GetAllBytes copies everything
 * written so far into a new array.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class ByteArray
{
	
	public ByteArray()
	{
		this.stream = new MemoryStream();
		this.writer = new BinaryWriter(this.stream);
	}

	public virtual void writeByte (byte value) {
		this.writer.Write(value);
	}
	
	public virtual byte[] GetAllBytes () {
		byte[] streamBytes = new byte[this.stream.Length];
		// Writes leave the position at the end, so it must be rewound before reading. The full
		// read moves it back to the end, so later writes still append.
		this.stream.Position = 0;
		this.stream.Read(streamBytes,0,streamBytes.Length);
		return streamBytes;
	}
	private MemoryStream stream;
	
	private BinaryWriter writer;
}
