/*
 * The game's own mouse-look variant MouseLook_Mic_1: a MouseLook, kept as a distinct component.
 */
public class MouseLook_Mic_1 : MouseLook
{
}
