// The door keypad (touches_pwd, touches_pwd_clear, touches_pwd_inactives, ON_OFF_pwd,
// porte_LEM_1, porte_LEM_2, Num_Chiffre, num_chiffre_script).
using System.Linq;
using UnityEngine;
using Xunit;

public class KeypadTests : SceneTest
{
    /// <summary>
    /// Slot 0 is unused, so indices 1 to 6 match the Chiffre_N names, and Shown skips slot 0.
    /// </summary>
    readonly GameObject[] digits = new GameObject[7];
    /// <summary>
    /// Each key is stored at the index of the digit it types, which is how Type maps a character
    /// with c - '0'.
    /// </summary>
    readonly GameObject[] keys = new GameObject[10];
    GameObject panel, board, clear, inactive, doorPart1, doorPart2;
    ON_OFF_pwd power;
    alarmes_T1 alarms;
    Gestion_Niveau_1 level;
    /// <summary>
    /// The clip is kept as a field so the tests can look for it in Host.Played.
    /// </summary>
    AudioClip doorSound = Host.Clip("porte", 2f);

    /// <summary>
    /// With savedOpen, the SAV mode and the ZD_SAV_Enigme_3 flag are written before the level
    /// manager is added, so they are already stored when the level starts. The single frame at the
    /// end runs start-up after all wiring, including the alarm count.
    /// </summary>
    void Build(int alarmsLeft = 0, bool savedOpen = false)
    {
        var cursor = Add<Curseur_Gestion_1>("_o_Curseur_Gestion_0");
        Music("Dust Storm Sound", 30f);
        if (savedOpen) { Store.WriteEnc("ZD_MODE", "SAV"); Store.WriteEnc("ZD_SAV_Enigme_3", true); }
        level = Add<Gestion_Niveau_1>("_o_Gestion_Niveau_1");
        // There are four puzzle flags, and index 3 is the one the keypad's success sets.
        level.ZD_ENC_Enigme = new bool[4];
        alarms = Add<alarmes_T1>("Tableau_Alarmes");
        var sounds = Add<AudioSource>("Haut_Parleur");
        board = Make("Tableau", typeof(Renderer));
        // Each marker is an empty object placed at x, giving a door part's start and end. Part 1
        // travels from 0 to 1 and part 2 from 0 to 2.
        GameObject Marker(string name, float x) { var m = new GameObject(name); m.transform.localPosition = new Vector3(x, 0, 0); return m; }
        var door = new GameObject("Porte");
        doorPart1 = Make("Porte_1", typeof(Renderer));
        doorPart2 = Make("Porte_2", typeof(Renderer));
        // Both stages sit on the same door object. The tests expect part 2 to move only after part
        // 1 has arrived.
        var stage1 = door.AddComponent<porte_LEM_1>();
        (stage1.Porte_Objet, stage1.Porte_Depart_Objet, stage1.Porte_Arrivee_Objet) = (doorPart1.transform, Marker("D1", 0).transform, Marker("A1", 1).transform);
        var stage2 = door.AddComponent<porte_LEM_2>();
        (stage2.Porte_Objet, stage2.Porte_Depart_Objet, stage2.Porte_Arrivee_Objet) = (doorPart2.transform, Marker("D2", 0).transform, Marker("A2", 2).transform);
        var doorSpeaker = Add<AudioSource>("Porte_Son");

        // The panel is the power button and also carries the digit position, since every key's
        // Num_chiffre_Objet points to it.
        panel = Make("ON_OFF", typeof(BoxCollider), typeof(ON_OFF_pwd), typeof(Num_Chiffre), typeof(num_chiffre_script));
        power = panel.GetComponent<ON_OFF_pwd>();
        (power.Tableau_Alarmes, power.Tableau_Objet, power.Audio_Source_Objet, power.Porte_Objet, power.Porte_Son_Objet, power.Porte_Son, power.Gestion_Niveau_1_Objet) =
            (alarms.gameObject, board, sounds.gameObject, door.transform, doorSpeaker.gameObject, doorSound, level.transform);
        (power.TabText_OFF, power.TabText_ERROR, power.TabText_OPEN) = (new Texture2D(1, 1) { name = "OFF" }, new Texture2D(1, 1) { name = "ERROR" }, new Texture2D(1, 1) { name = "OPEN" });

        for (int i = 1; i <= 6; i++) digits[i] = Make("Chiffre_" + i, typeof(Renderer));
        // Each key gets a BoxCollider so that Host.Click can hit it.
        T Key<T>(string name) where T : Component => Make(name, typeof(BoxCollider), typeof(T)).GetComponent<T>();
        for (int d = 0; d <= 9; d++)
        {
            var key = Key<touches_pwd>("Touche_" + d);
            (key.Chiffre_1_Objet, key.Chiffre_2_Objet, key.Chiffre_3_Objet, key.Chiffre_4_Objet, key.Chiffre_5_Objet, key.Chiffre_6_Objet) =
                (digits[1], digits[2], digits[3], digits[4], digits[5], digits[6]);
            (key.Nombre_Texture, key.Num_chiffre_Objet, key.Valeur_Touche, key.Audio_Source_Objet) = (new Texture2D(1, 1) { name = d.ToString() }, panel, d.ToString(), sounds.gameObject);
            keys[d] = key.gameObject;
        }
        var clearKey = Key<touches_pwd_clear>("Clear");
        (clearKey.Chiffre_1_Objet, clearKey.Chiffre_2_Objet, clearKey.Chiffre_3_Objet, clearKey.Chiffre_4_Objet, clearKey.Chiffre_5_Objet, clearKey.Chiffre_6_Objet) =
            (digits[1], digits[2], digits[3], digits[4], digits[5], digits[6]);
        (clearKey.Nombre_Texture, clearKey.Num_chiffre_Objet, clearKey.Audio_Source_Objet) = (new Texture2D(1, 1) { name = "_" }, panel, sounds.gameObject);
        clear = clearKey.gameObject;
        inactive = Key<touches_pwd_inactives>("Inactive").gameObject;
        alarms.Nb_Alarmes = alarmsLeft;
        Host.Frame();
    }

    /// <summary>
    /// Only the characters '0' to '9' are valid; any other character indexes outside keys and
    /// throws.
    /// </summary>
    void Type(string code) { foreach (char c in code) Host.Click(keys[c - '0']); }
    /// <summary>
    /// Joins the texture names of displays 1 to 6, using a space for a display with no texture.
    /// </summary>
    string Shown => string.Concat(digits.Skip(1).Select(d => d.renderer.material.mainTexture?.name ?? " "));
    string Board => board.renderer.material.mainTexture?.name;

    [Fact]
    public void TheRightCodeWithNoAlarmLeftOpensTheDoorInTwoStages()
    {
        Build();
        Type("260253");
        Assert.Equal("260253", Shown);
        Assert.Equal("260253", power.Password_Tape);
        // Clicking the panel submits the typed code.
        Host.Click(panel);
        Assert.Equal("OPEN", Board);
        Assert.True(level.ZD_ENC_Enigme[3]);
        Assert.Contains(doorSound, Host.Played);
        // At 0.5 seconds, part 1 is partway and part 2 has not moved. At 2.1 seconds, part 1 is at
        // 1 and part 2 is moving. At 3.1 seconds, part 2 has reached 2.
        Host.Run(0.5f);
        Assert.InRange(doorPart1.transform.localPosition.x, 0.3f, 0.7f);
        Assert.Equal(0f, doorPart2.transform.localPosition.x);
        Host.Run(1.6f);
        Assert.Equal(1f, doorPart1.transform.localPosition.x, 3);
        Assert.InRange(doorPart2.transform.localPosition.x, 1f, 2f);
        Host.Run(1f);
        Assert.Equal(2f, doorPart2.transform.localPosition.x, 3);
        // A second click on the panel returns the board to OFF.
        Host.Click(panel);
        Assert.Equal("OFF", Board);
    }

    [Fact]
    public void AWrongCodeOrAnAlarmLeftShowsError()
    {
        // The code is right, but one alarm is left, so the result is ERROR and the flag stays
        // false.
        Build(alarmsLeft: 1);
        Type("260253");
        Host.Click(panel);
        Assert.Equal("ERROR", Board);
        Assert.False(level.ZD_ENC_Enigme[3]);
        // This click dismisses the error. The next digit then sets Password_Tape to "1" and
        // overwrites only the first display, so the old digits remain on displays 2 to 6.
        Host.Click(panel);
        alarms.Nb_Alarmes = 0;
        Type("1");
        Assert.Equal("1", power.Password_Tape);
        Assert.Equal("160253", Shown);
        Type("11111");
        // Clear blanks every display and resets the position to 1.
        Host.Click(clear);
        Assert.Equal("______", Shown);
        Assert.Equal(1, power.Num_Chiffre);
        // A click on an inactive key is followed by a wrong code. That code fails even with no
        // alarms left, and the door stays shut after 2 seconds.
        Host.Click(inactive);
        Type("999999");
        Host.Click(panel);
        Assert.Equal("ERROR", Board);
        Host.Run(2f);
        Assert.Equal(0f, doorPart1.transform.localPosition.x);
    }

    [Fact]
    public void ALevelStartedWithTheFlagSavedOpensTheDoorWithoutItsSound()
    {
        // No key is pressed: the saved flag alone opens both parts within 3 seconds, and the door
        // clip is not played.
        Build(savedOpen: true);
        Host.Run(3f);
        Assert.Equal(1f, doorPart1.transform.localPosition.x, 3);
        Assert.Equal(2f, doorPart2.transform.localPosition.x, 3);
        Assert.DoesNotContain(doorSound, Host.Played);
    }
}
