// The encrypted save and settings store the jobs rest on.
using System.IO;
using UnityEngine;
using Xunit;

public class ZDatabaseTests : SceneTest
{
    [Fact]
    public void EachTypeRoundTripsThroughBothReadsEncryptedAndAcrossARestart()
    {
        // Values go in through the encrypted writers, yet both the encrypted and the plain readers
        // below must return them unchanged.
        Store.WriteEnc("i", 7654321);
        Store.WriteEnc("f", 0.125f);
        Store.WriteEnc("b", true);
        Store.WriteEnc("s", "Niveau_secret");
        Store.WriteEnc("v", new Vector3(1.5f, -2f, 3f));
        var texture = new Texture2D(2, 1);
        texture.SetPixels(new[] { Color.red, new Color(0.25f, 0.5f, 0.75f, 1f) });
        Store.Write("t", texture);
        Store.Write("none", null);

        // The prefs file on disk must hold neither the plain string nor the digits of the integer.
        string file = File.ReadAllText(PrefsFile);
        Assert.DoesNotContain("Niveau_secret", file);
        Assert.DoesNotContain("7654321", file);

        // Reads after Restart check that the values come back from the stored prefs.
        Restart();
        Assert.Equal((7654321, 7654321), (Store.ReadEncInt("i", 0), Store.ReadInt("i", 0)));
        Assert.Equal((0.125f, 0.125f), (Store.ReadEncFloat("f", 0), Store.ReadFloat("f", 0)));
        Assert.Equal((true, true), (Store.ReadEncBool("b", false), Store.ReadBool("b", false)));
        Assert.Equal(("Niveau_secret", "Niveau_secret"), (Store.ReadEncString("s"), Store.ReadString("s")));
        Assert.Equal(new Vector3(1.5f, -2f, 3f), Store.ReadEncVector3("v"));
        Assert.Equal(new Vector3(1.5f, -2f, 3f), Store.ReadVector3("v"));
        Texture2D read = Store.ReadTexture2D("t");
        Assert.Equal((2, 1), (read.width, read.height));
        Assert.Equal(texture.GetPixels(), read.GetPixels());
        // A texture stored as null, and a key that holds a string rather than a texture, both read
        // back as null.
        Assert.Null(Store.ReadTexture2D("none"));
        Assert.Null(Store.ReadTexture2D("s"));
    }

    [Fact]
    public void AbsentKeysGiveTheDefaults()
    {
        // Each reader returns the given default for a missing key; the string and texture readers
        // give null and the Vector3 reader gives zero.
        Assert.Equal(7, Store.ReadEncInt("absent", 7));
        Assert.Equal(7, Store.ReadInt("absent", 7));
        Assert.Equal(0.5f, Store.ReadEncFloat("absent", 0.5f));
        Assert.True(Store.ReadEncBool("absent", true));
        Assert.Null(Store.ReadEncString("absent"));
        Assert.Equal(Vector3.zero, Store.ReadEncVector3("absent"));
        Assert.Null(Store.ReadTexture2D("absent"));
    }
}
