// J4 (main menu), J5 (new game), J8 (options), J9 (credits page), J10 (quit), J12 (music and sound button).
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
    MenuScene scene;

    void Build(bool settingsStored)
    {
        if (settingsStored) Store.WriteEnc("ZD_SET_NomSetting", "Settings");
        scene = new MenuScene();
        Host.Frame();
    }

    [Fact]
    public void MenuShowsTurnsInHighlightsOnHoverAndHidesTheOthersOnChoice()
    {
        Build(settingsStored: true);
        Assert.False(scene.Plane.renderer.enabled);
        scene.Menu1.Affichage_Menu();
        Assert.Equal(0.7f, scene.Menu1.Volume_Dust_Storm_Avant_Menu);
        Assert.Equal(0f, scene.Dust.volume);
        Assert.True(scene.Plane.renderer.enabled);
        Assert.Equal(270f, scene.Menu.transform.eulerAngles.y, 1);
        Host.Run(3f);
        float turned = scene.Menu.transform.eulerAngles.y;
        Assert.True(turned < 0.5f || turned > 359.5f, turned.ToString());

        GameObject quitEnter = MenuScene.Enter(scene.Quit);
        Assert.Equal(0.3f, MenuScene.Alpha(quitEnter));
        Host.PointAt(scene.Quit);
        Host.Frame();
        Assert.Equal(1f, MenuScene.Alpha(quitEnter));
        Assert.Same(scene.Normal, Cursor.current);
        Host.PointAt(null);
        Host.Frame();
        Assert.Equal(0.3f, MenuScene.Alpha(quitEnter));
        Assert.Same(scene.OpenHand, Cursor.current);

        Host.Click(scene.Credits);
        Assert.False(MenuScene.Enter(scene.Load).renderer.enabled);
        Assert.False(scene.Quit.collider.enabled);
        Assert.True(MenuScene.Enter(scene.Credits).renderer.enabled);
        scene.Menu1.MenuCache();
        Assert.False(scene.Plane.renderer.enabled);
        Assert.False(MenuScene.Enter(scene.Credits).renderer.enabled);
    }

    [Fact]
    public void OnAFirstRunTheOptionsOpenByThemselves()
    {
        Build(settingsStored: false);
        scene.Menu1.Affichage_Menu();
        Host.Run(3f);
        Assert.False(MenuScene.Enter(scene.Load).renderer.enabled);
        Assert.True(scene.ZoneAudio.renderer.enabled);
        Assert.Equal("Settings", Store.ReadEncString("ZD_SET_NomSetting"));
    }

    [Fact]
    public void EveryButtonSwitchesTheCursorOnEnterAndExit()
    {
        Build(settingsStored: true);
        var slider = Make("Slider", typeof(BoxCollider), typeof(Menu_Slider));
        var save1 = Make("Save1", typeof(BoxCollider), typeof(Menu_Save_1));
        save1.GetComponent<Menu_Save_1>().Menu_Objet = scene.Menu;
        var pointer = Make("Pointeur", typeof(BoxCollider), typeof(curseur_1));
        var own = new Texture2D(1, 1);
        pointer.GetComponent<curseur_1>().cursorTexture = own;
        Host.Frame();
        foreach (var button in new[] { slider, save1, scene.Load, scene.Save, scene.Options, scene.Credits, scene.Return, scene.Quit, scene.QuitQuit, scene.Sound })
        {
            Host.PointAt(button);
            Host.Frame();
            Assert.True(Cursor.current == scene.Normal, button.name);
            Host.PointAt(null);
            Host.Frame();
            Assert.True(Cursor.current == scene.OpenHand, button.name);
        }
        Host.PointAt(pointer);
        Host.Frame();
        Assert.Same(own, Cursor.current);
        Host.PointAt(null);
        Host.Frame();
        Assert.Null(Cursor.current);
    }
}
