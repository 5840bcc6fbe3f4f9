/*
 * The game's own mouse-look variant MouseLook_Dorberex: a MouseLook, kept as a distinct component.
 */
public class MouseLook_Dorberex : MouseLook
{
}
