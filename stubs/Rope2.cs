// Stand-in for the outside rope-physics component Rope2: it only keeps whether each end of the rope
// is held in place, which is all the game's scripts read and write. See the README.
using UnityEngine;

public class Rope2 : MonoBehaviour
{
    public bool isPointARestrained = true, isPointBRestrained = true;
}
