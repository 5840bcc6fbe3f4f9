/*
 * The game's own mouse-look variant MouseLook_Mick: a MouseLook, kept as a distinct component.
 */
public class MouseLook_Mick : MouseLook
{
}
