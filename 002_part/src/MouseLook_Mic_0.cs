/*
 * The game's own mouse-look variant MouseLook_Mic_0: a MouseLook, kept as a distinct component.
 */
public class MouseLook_Mic_0 : MouseLook
{
}
