/*
 * The game's save and settings store over PlayerPrefs. WriteEnc stores each value encrypted, so the
 * PlayerPrefs file never holds it as plain text; both read forms (ReadEnc... and Read...) decrypt it.
 * Write stores a texture's size and pixels. Absent keys give the defaults.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class ZDatabase : MonoSingleton<ZDatabase>
{
	/// <summary>
	/// The AES key is the SHA-256 digest of a fixed string, so it is 32 bytes (AES-256) and the
	/// same on every run, which lets a value written in one session be read in the next.
	/// </summary>
	private static readonly byte[] cle = SHA256.HashData(Encoding.UTF8.GetBytes("ZDatabase"));
	private const string prefixe_texture = "tex:";

	private static string Chiffre(string texte)
	{
		// Aes.Create draws a fresh random IV on each call, so writing the same value twice stores
		// two different strings; the IV is kept in front of the ciphertext so Dechiffre can
		// recover it.
		using (Aes aes = Aes.Create())
		{
			aes.Key = cle;
			// EncryptCbc pads with PKCS7 by default: "42" (2 bytes) fills one 16-byte block, and
			// with the 16-byte IV in front the stored Base64 covers 32 bytes, 44 characters.
			byte[] chiffre = aes.EncryptCbc(Encoding.UTF8.GetBytes(texte), aes.IV);
			byte[] tout = new byte[aes.IV.Length + chiffre.Length];
			aes.IV.CopyTo(tout, 0);
			chiffre.CopyTo(tout, aes.IV.Length);
			return Convert.ToBase64String(tout);
		}
	}

	private static string Dechiffre(string valeur)
	{
		// Bad Base64 or a padding error after decryption gives null, which every reader below
		// treats like an absent key.
		try
		{
			// The first 16 bytes are the IV that Chiffre wrote; the rest is the ciphertext.
			byte[] tout = Convert.FromBase64String(valeur);
			using (Aes aes = Aes.Create())
			{
				aes.Key = cle;
				return Encoding.UTF8.GetString(aes.DecryptCbc(tout.AsSpan(16), tout.AsSpan(0, 16)));
			}
		}
		catch (FormatException) { return null; }
		catch (CryptographicException) { return null; }
	}

	/// <summary>
	/// "R" with the invariant culture writes a float that parses back to the same value and always
	/// uses '.', so the ';'-joined Vector3 form and the parse in ReadEncFloat agree under any
	/// locale.
	/// </summary>
	private static string Texte(float f) { return f.ToString("R", CultureInfo.InvariantCulture); }

	public void WriteEnc(string key, string value) { PlayerPrefs.SetString(key, Chiffre(value)); }
	public void WriteEnc(string key, int value) { WriteEnc(key, value.ToString(CultureInfo.InvariantCulture)); }
	public void WriteEnc(string key, float value) { WriteEnc(key, Texte(value)); }
	/// <summary>
	/// These are the two strings bool.TryParse accepts, so ReadEncBool reads them back.
	/// </summary>
	public void WriteEnc(string key, bool value) { WriteEnc(key, value ? "True" : "False"); }
	/// <summary>
	/// Example: (1, 2.5, -3) is stored, before encryption, as "1;2.5;-3".
	/// </summary>
	public void WriteEnc(string key, Vector3 value) { WriteEnc(key, Texte(value.x) + ";" + Texte(value.y) + ";" + Texte(value.z)); }

	public string ReadEncString(string key)
	{
		// An absent key gives null without decrypting anything; the "" default is never used,
		// because HasKey was checked first.
		return PlayerPrefs.HasKey(key) ? Dechiffre(PlayerPrefs.GetString(key, "")) : null;
	}

	public int ReadEncInt(string key, int defaultValue)
	{
		int valeur;
		// A null string (absent or undecryptable key) makes TryParse fail, so the default comes
		// back; so does a value written as another type, such as "True".
		return int.TryParse(ReadEncString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out valeur) ? valeur : defaultValue;
	}

	public float ReadEncFloat(string key, float defaultValue)
	{
		float valeur;
		return float.TryParse(ReadEncString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out valeur) ? valeur : defaultValue;
	}

	public bool ReadEncBool(string key, bool defaultValue)
	{
		bool valeur;
		return bool.TryParse(ReadEncString(key), out valeur) ? valeur : defaultValue;
	}

	public Vector3 ReadEncVector3(string key)
	{
		string texte = ReadEncString(key);
		string[] parts = texte == null ? new string[0] : texte.Split(';');
		// An absent key, or a value that does not split into exactly three parts, gives
		// Vector3.zero.
		if (parts.Length != 3) return Vector3.zero;
		return new Vector3(ReadPart(parts[0]), ReadPart(parts[1]), ReadPart(parts[2]));
	}

	private static float ReadPart(string texte) { return float.Parse(texte, CultureInfo.InvariantCulture); }

	public string ReadString(string key) { return ReadEncString(key); }
	public int ReadInt(string key, int defaultValue) { return ReadEncInt(key, defaultValue); }
	public float ReadFloat(string key, float defaultValue) { return ReadEncFloat(key, defaultValue); }
	public bool ReadBool(string key, bool defaultValue) { return ReadEncBool(key, defaultValue); }
	public Vector3 ReadVector3(string key) { return ReadEncVector3(key); }

	// A texture is kept as "tex:width:height:" followed by its pixels' channels; null as an empty value.
	public void Write(string key, Texture2D value)
	{
		if (value == null) { PlayerPrefs.SetString(key, ""); return; }
		Color[] pixels = value.GetPixels();
		// Each pixel takes 16 bytes, four 4-byte floats r, g, b, a: a 2x2 texture gives 4 pixels,
		// 64 bytes and 88 Base64 characters.
		byte[] octets = new byte[pixels.Length * 16];
		for (int i = 0; i < pixels.Length; i++)
		{
			float[] canaux = { pixels[i].r, pixels[i].g, pixels[i].b, pixels[i].a };
			// BlockCopy copies the floats' raw bytes, so the stored form follows the machine's
			// byte order.
			Buffer.BlockCopy(canaux, 0, octets, i * 16, 16);
		}
		// The texture string is stored as is, not passed through Chiffre, and ReadTexture2D reads
		// it back without decryption.
		PlayerPrefs.SetString(key, prefixe_texture + value.width + ":" + value.height + ":" + Convert.ToBase64String(octets));
	}

	public Texture2D ReadTexture2D(string key)
	{
		string[] parts = PlayerPrefs.GetString(key, "").Split(':');
		// Base64 never contains ':', so a stored texture splits into exactly four parts, "tex",
		// width, height and pixels; the empty value written for null gives one part and so null.
		if (parts.Length != 4 || parts[0] + ":" != prefixe_texture) return null;
		Texture2D texture = new Texture2D(int.Parse(parts[1]), int.Parse(parts[2]));
		byte[] octets = Convert.FromBase64String(parts[3]);
		// Four bytes per float and four floats per pixel undo Write: 64 bytes give 16 floats and 4
		// pixels.
		float[] canaux = new float[octets.Length / 4];
		Buffer.BlockCopy(octets, 0, canaux, 0, octets.Length);
		Color[] pixels = new Color[canaux.Length / 4];
		for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color(canaux[i * 4], canaux[i * 4 + 1], canaux[i * 4 + 2], canaux[i * 4 + 3]);
		texture.SetPixels(pixels);
		texture.Apply();
		return texture;
	}
}
