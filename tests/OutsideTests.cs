// Outside: the wheel, spot and creature paths, the small mechanisms, the strikers, the threshold.
using System.Linq;
using UnityEngine;
using Xunit;

public class OutsideTests : SceneTest
{
    /// <summary>
    /// The wheel component under test; BuildWheel creates it, and the tests read its current angle
    /// and its two spot flags directly.
    /// </summary>
    diaphragme_rot_1 wheel;
    /// <summary>
    /// Bare object whose y rotation the wheel drives; in the first test the lever's Axe_Objet
    /// points at this same object.
    /// </summary>
    GameObject wheelAxis;

    void BuildWheel()
    {
        // The cursor-management object is added first, under the name the scene gives it, before
        // the wheel that the drag tests point at.
        Add<Curseur_Gestion_1>("_o_Curseur_Gestion_0");
        wheelAxis = new GameObject("axe_roue");
        // The BoxCollider lets the pointer hit the wheel, and the AudioSource gives Son_Rotation
        // somewhere to play; the two spots sit at 300 and 200 degrees.
        wheel = Make("roue_principale", typeof(BoxCollider), typeof(AudioSource), typeof(diaphragme_rot_1)).GetComponent<diaphragme_rot_1>();
        (wheel.Parent_Objet, wheel.Axe_Angle_Y_Brivanex, wheel.Axe_Angle_Y_Logo, wheel.Son_Rotation) = (wheelAxis, 300f, 200f, Host.Clip("roue", 1f));
    }

    /// <summary>
    /// Drags from the target for the given time. The frame after Press lets the component see the
    /// button down before the axis moves. The axis is zeroed before Release so the release frame
    /// adds no turn. Two frames follow so that work done on release, such as snapping to a spot, is
    /// finished before the caller asserts.
    /// </summary>
    static void Drag(GameObject target, string axis, float value, float seconds)
    {
        Host.PointAt(target);
        Host.Press(0);
        Host.Frame();
        Host.SetAxis(axis, value);
        Host.Run(seconds);
        Host.SetAxis(axis, 0f);
        Host.Release(0);
        Host.Frame();
        Host.Frame();
    }

    [Fact]
    public void DraggingTheWheelTurnsItAndTheSpotAndReleaseNearASpotSetsIt()
    {
        BuildWheel();
        var spot = Add<diaphragme_rot_lumiere_1>("spot");
        var lever = Make("levier", typeof(BoxCollider), typeof(diaphragme_reset_1)).GetComponent<diaphragme_reset_1>();
        (lever.Axe_Objet, lever.Roue_Principale_Objet, lever.Deplacement_Y_Max) = (wheelAxis, wheel.gameObject, 0.35f);
        Host.Frame();
        // On the first frame the axis is placed at the Brivanex angle, and that spot counts as
        // set.
        Assert.Equal(300f, wheelAxis.transform.localEulerAngles.y, 2);
        Assert.True(wheel.Spot_Brivanex_OK);

        Drag(wheel.gameObject, "Mouse X", 1f, 1f);
        // Axis 1 held for one second turns the wheel down by 150 degrees, written as 3 times 50.
        // That takes it from 300 to 150, far from both spots, so neither is set.
        Assert.Equal(300f - 3f * 50f, wheel.Axe_Angle_Y_En_Cours, 1);
        Assert.False(wheel.Spot_Brivanex_OK || wheel.Spot_Logo_OK);
        Assert.Contains(wheel.Son_Rotation, Host.Played);
        // The opposite drag for the same time undoes the 150 degrees and lands back on 300.
        Drag(wheel.gameObject, "Mouse X", -1f, 1f);
        Assert.Equal(300f, wheel.Axe_Angle_Y_En_Cours, 1);
        Assert.True(wheel.Spot_Brivanex_OK);
        // At 150 degrees per second, 0.66 seconds turns 99 degrees: 300 - 99 = 201. That is close
        // enough to the Logo spot at 200 for the release to set it, and the spot's rotation
        // follows the wheel's angle.
        Drag(wheel.gameObject, "Mouse X", 1f, 0.66f);
        Assert.InRange(wheel.Axe_Angle_Y_En_Cours, 198f, 202f);
        Assert.True(wheel.Spot_Logo_OK);
        Assert.Equal(wheel.Axe_Angle_Y_En_Cours, spot.transform.localEulerAngles.y, 1);

        // A small lever drag that never reaches Deplacement_Y_Max leaves the Logo spot set.
        Drag(lever.gameObject, "Mouse Y", 0.06f, 0.1f);
        Assert.True(wheel.Spot_Logo_OK);
        // This drag is held rather than released, so the reset it checks happens while the lever
        // sits at its maximum.
        Host.PointAt(lever.gameObject);
        Host.Press(0);
        Host.Frame();
        Host.SetAxis("Mouse Y", 0.1f);
        Host.Run(0.1f);
        // Axis 0.1 for 0.1 seconds would go past 0.35, so the lever is clamped at
        // Deplacement_Y_Max.
        Assert.Equal(0.35f, lever.transform.localPosition.y, 3);
        // Reaching the lever's maximum puts the wheel back at 300 with only Brivanex set.
        Assert.Equal((300f, true, false), (wheel.Axe_Angle_Y_En_Cours, wheel.Spot_Brivanex_OK, wheel.Spot_Logo_OK));
        Host.SetAxis("Mouse Y", 0f);
        Host.Release(0);
        Host.Frame();
        // Released, the lever drops back to 0 on the next frame, and the spot has followed the
        // wheel back to 300.
        Assert.Equal(0f, lever.transform.localPosition.y);
        Assert.Equal(300f, spot.transform.localEulerAngles.y, 1);
        // Axis -1 for 2.4 seconds is 360 degrees at 150 per second, a full turn that ends again at
        // 300.
        Drag(wheel.gameObject, "Mouse X", -1f, 2.4f);
        Assert.True(wheel.Spot_Brivanex_OK);
    }

    /// <summary>
    /// Makes a path point with a child marker object; the creature test checks that
    /// Animation_Chemin_1 deactivates that child on its first frame.
    /// </summary>
    static Transform Point(string name, Vector3 position)
    {
        var p = new GameObject(name).transform;
        p.position = position;
        new GameObject(name + "_repere").transform.parent = p;
        return p;
    }

    /// <summary>
    /// Builds a path with one entry per point in every parallel array: speed 10, and animation
    /// "marche" at speed 1. Distance_Points starts as zeros for the component to fill on its first
    /// frame.
    /// </summary>
    static Animation_Chemin_1 Path(string name, params Vector3[] points)
    {
        var path = Add<Animation_Chemin_1>(name);
        path.PathPoint = points.Select((p, i) => Point(name + i, p)).ToArray();
        path.Vitesse_Au_Point = points.Select(p => 10f).ToArray();
        path.Animation_Nom_Au_Point = points.Select(p => "marche").ToArray();
        path.Animation_Vitesse_Au_Point = points.Select(p => 1f).ToArray();
        path.Distance_Points = new float[points.Length];
        return path;
    }

    [Fact]
    public void TheCreatureWalksThePathTheSpotsChooseAndGoesOnWhenASpotChanges()
    {
        BuildWheel();
        // The first walk uses the 0-to-1 path, whose last point (10,0,10) is where the 1-to-2 path
        // begins.
        var toOne = Path("chemin_0_1", new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10));
        var toTwo = Path("chemin_0_2", new Vector3(0, 0, 0), new Vector3(-10, 0, 0));
        var oneToTwo = Path("chemin_1_2", new Vector3(10, 0, 10), new Vector3(0, 0, 20));
        var creature = Make("Geck", typeof(Animation), typeof(Animation_Parcours_3)).GetComponent<Animation_Parcours_3>();
        var glass = new GameObject("Verre_8_Casse");
        (creature.Positions_Depart, creature.Protection_Verre_8_Casse, creature.Saut_Point_Depart) = (new[] { Point("depart", Vector3.zero) }, glass, true);
        (creature.Point_Depart_0_Chemins, creature.Point_Depart_1_Chemins) = (new[] { toOne.gameObject, toTwo.gameObject }, new[] { oneToTwo.gameObject });
        // The bare path's first point is swapped for an object with no child marker. Its distance
        // is still computed from the positions: 4 between (0,0,0) and (0,0,4).
        var bare = Path("chemin_nu", Vector3.zero, new Vector3(0, 0, 4));
        bare.PathPoint[0] = new GameObject("point_nu").transform;
        Host.Frame();
        Assert.Equal(4f, bare.Distance_Points[1]);
        Assert.False(toOne.PathPoint[1].GetChild(0).gameObject.active);
        // Distance_Points[i] holds the distance from point i-1 to point i: (10,0,0) to (10,0,10)
        // is 10.
        Assert.Equal(10f, toOne.Distance_Points[2]);
        // The object given as Protection_Verre_8_Casse is deactivated on the first frame.
        Assert.False(glass.active);
        Host.Run(0.5f);
        // At speed 10, half a second covers 5 units of the first leg, to about (5,0,0).
        Near(new Vector3(5, 0, 0), creature.transform.position, 0.3f);
        Host.Run(1f);
        Assert.True(creature.animation.isPlaying);
        Host.Run(1f);
        // 2.5 seconds at speed 10 is 25 units, more than the 20 of both legs, so the creature is
        // expected at the path's end.
        Near(new Vector3(10, 0, 10), creature.transform.position);

        // Turning the wheel away from the spot sends the creature on along chemin_1_2. Its 14.1
        // units from (10,0,10) to (0,0,20) take about 1.4 seconds of the 2-second run.
        Drag(wheel.gameObject, "Mouse X", 1f, 1f);
        Host.Run(2f);
        Near(new Vector3(0, 0, 20), creature.transform.position);
    }

    [Fact]
    public void AnimationParcoursAndParcours2FollowTheirPointsAndLoop()
    {
        // Gravity is off so the rigidbody keeps the path's height with no ground under it.
        var walker = Make("Marcheur", typeof(Rigidbody), typeof(Animation), typeof(Animation_Parcours)).GetComponent<Animation_Parcours>();
        walker.rigidbody.useGravity = false;
        Transform[] feet = Enumerable.Range(0, 4).Select(i => new GameObject("pied" + i).transform).ToArray();
        (walker.Objet_RigidBody, walker.Objet_Depart, walker.ARG, walker.ARD, walker.AVG, walker.AVD) = (walker.rigidbody, Point("depart", new Vector3(0, 0, 0)), feet[0], feet[1], feet[2], feet[3]);
        (walker.PathPoint, walker.Nom_Sol, walker.Vitesse_Au_Point) = (new[] { Point("p0", Vector3.zero), Point("p1", new Vector3(0, 0, 10)) }, new[] { "sol", "sol" }, new[] { 0f, 5f });
        (walker.Animation_Nom_Au_Point, walker.Animation_Vitesse_Au_Point, walker.Saut_Point_Depart) = (new[] { "a", "b" }, new[] { 1f, 2f }, true);
        // Point 1 is tilted 30 degrees about z, so the walker's up vector is expected to turn
        // toward that point's up while walking.
        walker.PathPoint[1].rotation = Quaternion.Euler(0, 0, 30);

        // The glider runs from (0,5,0) to (10,5,0) at speed 10, with Loop set.
        var glider = Make("Planeur", typeof(Animation), typeof(Animation_Parcours_2)).GetComponent<Animation_Parcours_2>();
        (glider.Protection_Verre_8_Casse, glider.PathPoint, glider.Vitesse_Au_Point, glider.Loop) =
            (new GameObject("verre"), new[] { Point("q0", new Vector3(0, 5, 0)), Point("q1", new Vector3(10, 5, 0)) }, new[] { 0f, 10f }, true);
        (glider.Animation_Nom_Au_Point, glider.Animation_Vitesse_Au_Point, glider.Saut_Point_Depart) = (new[] { "x", "vol" }, new[] { 1f, 1f }, true);
        // This glider starts with Start_Parcours already set instead of Saut_Point_Depart.
        var started = Make("Planeur_lance", typeof(Animation), typeof(Animation_Parcours_2)).GetComponent<Animation_Parcours_2>();
        (started.PathPoint, started.Vitesse_Au_Point, started.Start_Parcours) = (new[] { Point("r0", Vector3.zero), Point("r1", new Vector3(0, 0, 10)) }, new[] { 0f, 10f }, true);
        (started.Animation_Nom_Au_Point, started.Animation_Vitesse_Au_Point) = (new[] { "x", "vol" }, new[] { 1f, 1f });
        Host.Frame();
        Host.Frame();
        // Within two frames Saut_Point_Depart has started the walker's route, and point 1's
        // animation "b" runs at its speed of 2.
        Assert.True(walker.Start_Parcours);
        Assert.Equal(2f, walker.animation["b"].speed);
        Host.Run(0.5f);
        // Half a second at speed 10 puts both gliders halfway along their 10-unit legs.
        Assert.InRange(glider.transform.position.x, 4.5f, 5.5f);
        Assert.InRange(started.transform.position.z, 4.5f, 5.5f);
        Host.Run(0.5f);
        // The walker's speed toward point 1 is 5, so after about a second it is near z 5.
        Assert.InRange(walker.transform.position.z, 4f, 6f);
        Near(walker.PathPoint[1].up, walker.transform.up, 0.05f);
        Host.Run(1.5f);
        // After 2.5 seconds the 10 units at speed 5 are done, and the walker has finished its
        // route.
        Assert.True(walker.Fin_Parcours);
        Assert.InRange(walker.transform.position.z, 9f, 10.5f);

        float last = glider.transform.position.x;
        bool loopedBack = false;
        // A drop of more than 5 in a single frame marks the jump from near x 10 back to the start.
        // Movement at 10 units per second never drops that much in one frame.
        for (int i = 0; i < 60; i++, last = glider.transform.position.x)
        {
            Host.Frame();
            loopedBack |= glider.transform.position.x < last - 5f;
        }
        Assert.True(loopedBack);
        Assert.False(glider.Fin_Parcours);
        // Waits, for at most 100 frames, until the glider is near x 0 again, so the next half
        // second brings it back to the middle.
        for (int i = 0; i < 100 && glider.transform.position.x > 1f; i++) Host.Frame();
        Host.Run(0.5f);
        Assert.InRange(glider.transform.position.x, 4.5f, 5.5f);
    }

    [Fact]
    public void ClickedObjectsTurnByTheirStepAndDraggedOnesWithinTheirLimits()
    {
        var knob = Make("Bouton", typeof(BoxCollider), typeof(RotateObject_Mic)).GetComponent<RotateObject_Mic>();
        (knob.sens_X_Y_Z, knob.sens_horaire, knob.angle) = ("y", true, 30f);
        var handle = Make("Poignee", typeof(BoxCollider), typeof(Rotation_X_Mic)).GetComponent<Rotation_X_Mic>();
        (handle.axe_rotation, handle.angle_max, handle.angle_min, handle.tombe_pas_max, handle.tombe_du_max, handle.sensibilite) = ("Y", 90f, 0f, true, true, 10f);
        Host.Frame();
        Host.Click(knob.gameObject);
        Host.Click(knob.gameObject);
        // Each click turns the knob by angle on the chosen axis: two clicks of 30 give 60 on y.
        Assert.Equal(60f, knob.transform.localEulerAngles.y, 2);
        knob.sens_X_Y_Z = "Z";
        knob.sens_horaire = false;
        // Counter-clockwise on Z, one click gives -30, which localEulerAngles reports as 330.
        Host.Click(knob.gameObject);
        Assert.Equal(330f, knob.transform.localEulerAngles.z, 2);

        // A short drag, 0.1 for 0.2 seconds, stops below angle_max, and the handle is back at 0
        // after one more frame.
        Drag(handle.gameObject, "Mouse X", 0.1f, 0.2f);
        Host.Frame();
        Assert.Equal(0f, handle.transform.localEulerAngles.y, 2);
        // A long drag would pass 90, so the handle is clamped at angle_max.
        Drag(handle.gameObject, "Mouse X", 1f, 2f);
        Assert.Equal(90f, handle.transform.localEulerAngles.y, 2);
        // Pressing the handle again while it sits at its maximum drops it back to 0 by the next
        // frame.
        Host.PointAt(handle.gameObject);
        Host.Press(0);
        Host.Frame();
        Assert.Equal(0f, handle.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void StrikersMoveBackAndForthAndTheThresholdFollowsThePointer()
    {
        var striker = Make("Percuteur");
        var strikers = Add<percuteurs_chaines_1>("Percuteurs");
        (strikers.Percu_Objet, strikers.Percu_VitesseX, strikers.Percu_DeplacementX) = (striker, 2f, 1f);
        var threshold = Make("Seuil", typeof(BoxCollider), typeof(porte_balcon_seuil_1)).GetComponent<porte_balcon_seuil_1>();
        // At speed 2 the striker reaches its displacement of 1 in half a second, then takes the
        // next second to travel 2 units to -1.
        Host.Run(0.5f);
        Assert.Equal(1f, striker.transform.localPosition.x, 1);
        Host.Run(1f);
        Assert.Equal(-1f, striker.transform.localPosition.x, 1);
        // Porte_Sur_Le_Seuil is set while the pointer is on the threshold and cleared once it
        // points at nothing.
        Host.PointAt(threshold.gameObject);
        Host.Frame();
        Assert.True(threshold.Porte_Sur_Le_Seuil);
        Host.PointAt(null);
        Host.Frame();
        Assert.False(threshold.Porte_Sur_Le_Seuil);
    }
}

public class LeverTests : SceneTest
{
    [Fact]
    public void TheLeverThenTheStageTurnTheRackSlidesTheLightsChangeAndTheLastClickEnds()
    {
        Add<Curseur_Gestion_1>("_o_Curseur_Gestion_0");
        // The BoxCollider makes the lever clickable and draggable; the AudioSource carries
        // son_max_levier.
        var lever = Make("Levier", typeof(BoxCollider), typeof(AudioSource), typeof(Rot_objet_avec_levier1)).GetComponent<Rot_objet_avec_levier1>();
        GameObject right = Make("Voyant_droit", typeof(Renderer)), left = Make("Voyant_gauche", typeof(Renderer));
        Transform stage = new GameObject("Etage").transform, rack = new GameObject("Cremaillere").transform;
        Material neutral = new Material { name = "neutre" }, red = new Material { name = "rouge" }, green = new Material { name = "vert" };
        (lever.Objet_Parent, lever.Objet_Cremailllere, lever.voyant_droit, lever.voyant_gauche, lever.voyant_neutre, lever.voyant_rouge, lever.voyant_vert) =
            (stage, rack, right, left, neutral, red, green);
        (lever.axe_rotation_parent, lever.axe_translation_cremaillere, lever.sensibilite_angulaire, lever.son_max_levier) = ("Y", "Z", -0.1f, Host.Clip("max", 0.5f));
        Host.Frame();

        // Unlike Drag, this sets the axis in the same step as Press, and only one frame follows
        // the release.
        void DragFor(string axis, float value, float seconds)
        {
            Host.PointAt(lever.gameObject);
            Host.Press(0);
            Host.SetAxis(axis, value);
            Host.Run(seconds);
            Host.SetAxis(axis, 0f);
            Host.Release(0);
            Host.Frame();
        }
        // Mouse Y at 0.5 for 0.2 seconds tilts the lever to 45 degrees about x, while the lights
        // stay neutral.
        DragFor("Mouse Y", 0.5f, 0.2f);
        Assert.Equal(45f, lever.transform.localEulerAngles.x, 1);
        Assert.Same(neutral, right.renderer.material);
        // Axis 1 for a full second would overshoot, so the lever stops at 90. The right light
        // turns green, the left turns red, and the max sound plays.
        DragFor("Mouse Y", 1f, 1f);
        Assert.Equal(90f, lever.transform.localEulerAngles.x, 0);
        Assert.Equal((green, red), (right.renderer.material, left.renderer.material));
        Assert.Contains(lever.son_max_levier, Host.Played);

        // With the lever at 90, Mouse X turns the stage about y: -0.5 for 0.2 seconds gives 45
        // degrees. The rack moves along z by angle times sensibilite_angulaire: 45 × -0.1 = -4.5.
        DragFor("Mouse X", -0.5f, 0.2f);
        Assert.Equal(45f, stage.localEulerAngles.y, 1);
        Assert.Equal(-4.5f, rack.localPosition.z, 2);
        // -2 for 0.2 seconds would give 180, so the stage stops at 90 and the rack at 90 × -0.1 =
        // -9, and the two lights swap.
        DragFor("Mouse X", -2f, 0.2f);
        Assert.Equal(90f, stage.localEulerAngles.y, 1);
        Assert.Equal(-9f, rack.localPosition.z, 2);
        Assert.Equal((red, green), (right.renderer.material, left.renderer.material));

        // A click returns the lever to 0 with both lights red, and after that a vertical drag no
        // longer moves it.
        Host.Click(lever.gameObject);
        Assert.Equal(0f, lever.transform.localEulerAngles.x, 1);
        Assert.Equal((red, red), (right.renderer.material, left.renderer.material));
        DragFor("Mouse Y", 1f, 0.5f);
        Assert.Equal(0f, lever.transform.localEulerAngles.x, 1);
    }
}
