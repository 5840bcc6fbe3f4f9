// The LEM interior as the level holds it: the first-person controller and camera with their look
// scripts, the fade manager, the cameras and screens of the telescope, and the level state.
using UnityEngine;
using static Build;

public class LemScene
{
    /// <summary>
    /// The readonly fields give each test one fixed set of objects to reach into.
    /// </summary>
    public readonly GameObject Player, PlayerCamera;
    public readonly MouseLook_Dorberex BodyLook, HeadLook;
    public readonly Camera FirstPerson, CameraZero;
    public readonly GameObject TelescopeView, AstronautView, Lens;
    public readonly Gestion_Niveau_1 Level;
    public readonly CrossFade_1 Fade;


    public LemScene()
    {
        // The fade manager is made under "_o_Fade_Manager_0" because the lens is given that name
        // rather than the object.
        Make("_o_Curseur_Gestion_0", typeof(Curseur_Gestion_1));
        Fade = Make("_o_Fade_Manager_0", typeof(CrossFade_1), typeof(ScreenWipe_V_Mic)).GetComponent<CrossFade_1>();
        var dust = Make("Dust Storm Sound", typeof(AudioSource)).audio;
        dust.clip = Host.Clip("tempete", 30f);
        Player = Make("First Person Controller", typeof(CharacterController), typeof(MouseLook_Dorberex));
        PlayerCamera = Make("Camera 1rstPers", typeof(Camera), typeof(AudioListener), typeof(MouseLook_Dorberex));
        // The camera is parented to the player, so the player's turn carries the camera with it.
        PlayerCamera.transform.parent = Player.transform;
        PlayerCamera.tag = "MainCamera";
        (BodyLook, HeadLook) = (Player.GetComponent<MouseLook_Dorberex>(), PlayerCamera.GetComponent<MouseLook_Dorberex>());
        (BodyLook.sensitivityX, BodyLook.sensitivityY, HeadLook.sensitivityX, HeadLook.sensitivityY) = (5f, 0f, 0f, 4f);
        FirstPerson = PlayerCamera.camera;
        CameraZero = Make("camera_zero", typeof(Camera), typeof(AudioListener)).camera;
        Make("Ecran_Noir_Fade", typeof(Renderer));
        Make("Ecran_Logo_Fade", typeof(Renderer), typeof(Fondu_Alpha_4));
        TelescopeView = Make("telescope_vue", typeof(Renderer), typeof(BoxCollider), typeof(vues_telescope_retour_1));
        AstronautView = Make("telescope_vue_astronaute", typeof(Renderer), typeof(texture_swap));
        // Three frames are named f0 to f2, and the telescope test expects a single pass to end on
        // f2.
        AstronautView.GetComponent<texture_swap>().frames = new[] { new Texture2D(1, 1) { name = "f0" }, new Texture2D(1, 1) { name = "f1" }, new Texture2D(1, 1) { name = "f2" } };
        Lens = Make("Lentille", typeof(BoxCollider), typeof(vues_telescope_1));
        var lens = Lens.GetComponent<vues_telescope_1>();
        (lens.Frst_Pers_Objet, lens.Frst_Pers_Cam_Objet, lens.CrossFade_1_Objet_Nom) = (Player, PlayerCamera, "_o_Fade_Manager_0");
        Level = Make("_o_Gestion_Niveau_1", typeof(Gestion_Niveau_1)).GetComponent<Gestion_Niveau_1>();
        // These are the four puzzle flags that the alarm and keypad tests read.
        Level.ZD_ENC_Enigme = new bool[4];
    }

    // Mouse movement turns the first-person view only while its look is live.
    public Quaternion LookAfterMouseMove()
    {
        // Starts from the current rotation and returns the change over one frame of mouse input,
        // so identity means the view did not turn.
        Quaternion before = PlayerCamera.transform.rotation;
        Host.SetAxis("Mouse X", 1f);
        Host.SetAxis("Mouse Y", 1f);
        Host.Frame();
        // Resetting both axes to 0 keeps later frames from going on turning the view.
        Host.SetAxis("Mouse X", 0f);
        Host.SetAxis("Mouse Y", 0f);
        return Quaternion.Inverse(before) * PlayerCamera.transform.rotation;
    }
}
