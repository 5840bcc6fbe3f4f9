// Drag and drop (DragAndDrop_ss_rigidbody, DragAndDrop_ss_r_Mic, dragNdrop_col_hits_1, dragNdrop_col_hits_1_Mic).
using UnityEngine;
using Xunit;

public class DragTests : SceneTest
{
    Camera camera;

    /// <summary>
    /// Places a main camera and a box 10 units in front of it with the given components, and turns
    /// gravity off when a Rigidbody is among them so only the drag moves the box. It then centres
    /// the mouse for one frame.
    /// </summary>
    GameObject Scene(params System.Type[] draggable)
    {
        camera = Add<Camera>("Camera");
        camera.tag = "MainCamera";
        var box = Make("Caisse", draggable);
        box.transform.position = new Vector3(0, 0, 10);
        if (box.rigidbody != null) box.rigidbody.useGravity = false;
        Host.MouseTo(Screen.width / 2f, Screen.height / 2f);
        Host.Frame();
        return box;
    }

    /// <summary>
    /// Points at the box and holds the left button for a frame to grab it, then moves the mouse and
    /// steps a frame so the drag applies.
    /// </summary>
    static void DragTo(GameObject box, float x, float y)
    {
        Host.PointAt(box);
        Host.Press(0);
        Host.Frame();
        Host.MouseTo(x, y);
        Host.Frame();
    }

    [Fact]
    public void TheObjectFollowsTheCursorAtItsDepth()
    {
        var box = Scene(typeof(BoxCollider), typeof(DragAndDrop_ss_rigidbody));
        DragTo(box, 612, 484);
        // The box must end under the cursor at the same depth of 10 it started at.
        Near(new Vector3(612, 484, 10), camera.WorldToScreenPoint(box.transform.position));
    }

    [Fact]
    public void TheMicDragMovesOnlyTheFreeAxesAndStepsBackOnACollision()
    {
        var box = Scene(typeof(BoxCollider), typeof(Rigidbody), typeof(DragAndDrop_ss_r_Mic));
        (box.GetComponent<DragAndDrop_ss_r_Mic>().freeze_pos_Y, box.GetComponent<DragAndDrop_ss_r_Mic>().freeze_rot_Z) = (true, true);
        DragTo(box, 612, 484);
        Assert.Equal(0f, box.transform.position.y);
        Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationZ, box.rigidbody.constraints);
        Vector3 reached = box.transform.position;
        Assert.True(reached.x > 1f);
        Host.MouseTo(712, 484);
        Host.Frame();
        Vector3 further = box.transform.position;
        Assert.True(further.x > reached.x);
        // After the collision message the next move has no effect: the box is expected back at
        // reached, the position it held before the move to further.
        Host.Send(box, "OnCollisionEnter", new Collision());
        Host.MouseTo(812, 484);
        Host.Frame();
        Near(reached, box.transform.position);
    }

    [Fact]
    public void TheBodyUnderTheCursorIsPulledTowardItsPointWithACappedSpeed()
    {
        foreach (var type in new[] { typeof(dragNdrop_col_hits_1), typeof(dragNdrop_col_hits_1_Mic) })
        {
            // Resets the harness so each script type starts from a fresh scene.
            Host.Reset(PrefsFile);
            var box = Scene(typeof(BoxCollider), typeof(Rigidbody));
            Make("Main", type);
            Host.Frame();
            Host.Press(0);
            Host.Frame();
            Host.MouseTo(562, 384);
            Host.Frame();
            Vector3 target = camera.ScreenPointToRay(Input.mousePosition).GetPoint(9.5f);
            // Velocity is 5 times the offset to the cursor's point at depth 9.5, within 0.05. For
            // example, an offset of 0.4 gives a speed of 2.
            Near((target - box.transform.position) * 5f, box.rigidbody.velocity, 0.05f);
            Host.MouseTo(1000, 384);
            Host.Frame();
            // Far from the cursor the speed is capped at 15, and again after releasing, waiting
            // 0.2 s and pressing.
            Assert.Equal(15f, box.rigidbody.velocity.magnitude, 3);
            if (type == typeof(dragNdrop_col_hits_1_Mic)) Assert.Equal(RigidbodyConstraints.FreezeRotation, box.rigidbody.constraints);
            Host.Release(0);
            Host.Run(0.2f);
            Host.Press(0);
            Host.Frame();
            Assert.Equal(15f, box.rigidbody.velocity.magnitude, 3);
        }
    }
}
