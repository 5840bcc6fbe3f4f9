/*
 * Serializable holder pairing two integers, len and val, with no behavior.
 */
using System;

[Serializable]
public class BitString
{
	public BitString() {}

	public int len;

	public int val;
}
