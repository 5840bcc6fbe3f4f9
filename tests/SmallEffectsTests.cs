// Small effects, BitmapData and ByteArray.
using UnityEngine;
using Xunit;

public class SmallEffectsTests : SceneTest
{
    [Fact]
    public void ShieldUvAnimationWritesTheWrappedRunningOffset()
    {
        var shield = Add<ShieldUvAnimation>("Bouclier");
        var material = new Material();
        shield.mMaterial = material;
        shield.iSpeed = 2f;
        Host.Run(0.6f);
        Assert.InRange(material.GetFloat("_Offset"), 0.15f, 0.25f); // 1.2 wraps to 0.2
    }

    [Fact]
    public void CameraFlyMovesAlongLocalZAndRotationSpinsAboutLocalY()
    {
        var fly = Add<CameraFlyScript>("Camera");
        // Yawing the camera 90 degrees about Y turns its local forward into world +X, so one
        // second of flight is expected to end at x = 2 with no drift on Y or Z.
        fly.transform.rotation = Quaternion.Euler(0, 90, 0);
        var spin = Add<rotation>("Toupie");
        spin.rotationSpeed = 3f;
        Host.Run(1f);
        Near(new Vector3(2, 0, 0), fly.transform.position);
        // Speed 3 for one second giving 150 degrees means the spin is expected at 50 degrees per
        // second for each unit of rotationSpeed.
        Assert.Equal(150f, spin.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void FpsShowsTheAverageRateEveryIntervalAndTurnsItselfOffWithoutAGuiText()
    {
        var counter = Make("Fps", typeof(GUIText), typeof(fps)).GetComponent<fps>();
        // Twenty-six steps of 0.02 seconds make every frame last 1/50 s, so the average, shown
        // with two decimals, is 50.00.
        Host.Run(0.52f, 0.02f);
        Assert.Equal("50.00", counter.guiText.text);
        // With no GUIText on its object, the counter is expected to disable itself within its
        // first frame.
        var lonely = Add<fps>("Seul");
        Host.Frame();
        Assert.False(lonely.enabled);
    }

    [Fact]
    public void LumiereInitRecordsTheLightAndEnablesItsHalo()
    {
        var sun = Make("Soleil", typeof(Light), typeof(Halo), typeof(Lumiere_Init_1));
        sun.GetComponent<Light>().intensity = 0.7f;
        sun.GetComponent<Light>().shadows = LightShadows.Soft;
        sun.GetComponent<Halo>().enabled = false;
        // One frame is enough for the start-up code to copy the intensity and soft-shadow flag and
        // to switch the halo back on.
        Host.Frame();
        var init = sun.GetComponent<Lumiere_Init_1>();
        Assert.Equal((0.7f, true), (init.Lumiere_Intensite_Originale, init.Ombres_Soft_NOT_Hard));
        Assert.True(sun.GetComponent<Halo>().enabled);
    }

    [Fact]
    public void IncrustationTileSetsTheTextureOffset()
    {
        var tile = Make("Tuile", typeof(Renderer), typeof(Incrustation_Tile_1)).GetComponent<Incrustation_Tile_1>();
        (tile.Offset_X, tile.Offset_Y) = (0.25f, 0.75f);
        Host.Frame();
        Assert.Equal(new Vector2(0.25f, 0.75f), tile.renderer.material.mainTextureOffset);
    }

    [Fact]
    public void BarreDefilanteIncrustationTilesTheInsetThenDrawsTheBarAndAsksForTheNextLevel()
    {
        string asked = null;
        Host.LevelLoader = (index, name) => asked = name;
        var inset = Make("Incrustation", typeof(Renderer));
        var bar = Add<Barre_Defilante_Incrustation_1>("Barre");
        (bar.Incrustation_Objet, bar.Offset_X, bar.Offset_Y, bar.Nom_Niveau_Suivant) = (inset, 0.5f, 0.25f, "Suite");
        // Before Lancer_Barre is set, the inset is already tiled and offset, but nothing is drawn
        // and no level is requested.
        Host.Run(0.1f);
        Assert.Equal(new Vector2(0.25f, 0.25f), inset.renderer.material.mainTextureScale);
        Assert.Equal(new Vector2(0.5f, 0.25f), inset.renderer.material.mainTextureOffset);
        Assert.Empty(Host.Drawn);
        Assert.Null(asked);
        bar.Lancer_Barre = true;
        Host.Run(0.04f);
        // The rectangle follows a 1024 by 768 screen: 1024/6 = 170, 768/1.3 = 590.77 cut to 590,
        // 1024/1.5 = 682.67 cut to 682, and 768/33 = 23.
        Assert.Equal(new Rect(1024 / 6, (int)(768 / 1.3f), (int)(1024 / 1.5f), 768 / 33), Host.Drawn[0].rect);
        Assert.Equal("Suite", asked);
    }

    [Fact]
    public void BitmapDataReadsPixelsWithCoordinatesClampedIntoThePicture()
    {
        var texture = new Texture2D(2, 2);
        texture.SetPixels(new[] { Color.red, Color.green, Color.blue, Color.black });
        var bitmap = new BitmapData(texture);
        // SetPixels fills rows from the bottom left at index y*width + x, so (1,0) is index 1 and
        // (0,1) is index 2.
        Assert.Equal(Color.green, bitmap.getPixelColor(1, 0));
        Assert.Equal(Color.blue, bitmap.getPixelColor(0, 1));
        // Out-of-range coordinates are clamped: (5,9) becomes (1,1) and (-3,-1) becomes (0,0).
        Assert.Equal(Color.black, bitmap.getPixelColor(5, 9));
        Assert.Equal(Color.red, bitmap.getPixelColor(-3, -1));
    }

    [Fact]
    public void ByteArrayAppendsAndReturnsAllWrittenBytes()
    {
        var bytes = new ByteArray();
        bytes.writeByte(7);
        bytes.writeByte(255);
        // The value 255 comes back unchanged, and each call returns every byte written so far, not
        // only the new ones.
        Assert.Equal(new byte[] { 7, 255 }, bytes.GetAllBytes());
        bytes.writeByte(1);
        Assert.Equal(new byte[] { 7, 255, 1 }, bytes.GetAllBytes());
    }
}
