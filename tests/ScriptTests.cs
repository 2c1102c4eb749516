/*
 * Runs single scripts in small scenes that each test builds through Play.Scene, so components wake
 * after the build delegate returns, as in a loaded scene. Input is simulated with Drag, held keys
 * and mouse buttons, then read back from positions, velocities, fields or printed output. Box
 * gives each object a collider.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Scripts started by putting them on an object.</summary>
public class ScriptTests
{
    static GameObject Box(string name, Vector3 position, Vector3 scale)
    {
        var obj = new GameObject(name);
        obj.transform.position = position;
        obj.transform.localScale = scale;
        obj.AddComponent<Collider>();
        return obj;
    }

    [Fact]
    public void PlayerSwipesJumpOneLaneWithinBoundsAndLandOnBase1()
    {
        Player player = null;
        Scene(() =>
        {
            // The ground's top is at 0.7038305 - 1 + 0.5 and the unit cube's bottom at 0.7038305 -
            // 0.5, so the player starts resting on the Base1-tagged ground.
            Box("Ground", new Vector3(0, 0.7038305f - 1, 0), new Vector3(20, 1, 400)).tag = "Base1";
            GameObject body = Box("Player", new Vector3(0, 0.7038305f, 0), Vector3.one);
            body.AddComponent<Rigidbody>();
            player = body.AddComponent<Player>();
            player.leftX = 0;
            player.rightX = 2;
            player.Vfactor = 2;
        });
        Host.Frames(2);
        // A right swipe sets targetX to rightX, 2; the lane change is a jump with a tilt, which
        // ends within 50 frames on the ground at x 2, level again.
        Drag(400, 200, 500, 210);
        Assert.Equal(2, player.targetX);
        Host.Frames(10);
        Assert.True(player.jump);
        Assert.NotEqual(0, player.transform.eulerAngles.x);
        Host.Frames(40);
        Assert.False(player.jump);
        Assert.Equal(0, player.transform.eulerAngles.x);
        Assert.Equal(0.7038305f, player.transform.position.y, 3);
        Assert.Equal(2, player.transform.position.x, 3);

        // At the right bound another right swipe keeps 2 and does not jump; a left swipe goes back
        // to 0.
        Drag(400, 200, 500, 210);
        Assert.Equal(2, player.targetX);
        Assert.False(player.jump);
        Drag(400, 200, 300, 190);
        Assert.Equal(0, player.targetX);
        Host.Frames(50);
        Assert.False(player.jump);
        Assert.Equal(0, player.transform.position.x, 3);
        Drag(400, 200, 400, 300);
        Assert.True(player.jump);
        // An upward swipe jumps; 9.81 times 0.04 is added back on y to recover the launch velocity
        // of (0, 20 / 6.8, 10) after one step of gravity.
        Assert.Equal(new Vector3(0, 20 / 6.8f, 10), player.GetComponent<Rigidbody>().velocity + Vector3.up * 9.81f * 0.04f);
    }

    [Fact]
    public void PlayerSwapPrintsTheSwipe()
    {
        Scene(() =>
        {
            PlayerSwap swap = new GameObject("Swap").AddComponent<PlayerSwap>();
            swap.SwapAngle = 30;
            swap.SwapDistence = 50;
        });
        // Drags of about 100 pixels right, left, up and down print right, Left, Jump and Slide;
        // the 20-pixel drag is under SwapDistence 50 and prints nothing.
        Drag(400, 200, 500, 210);
        Drag(400, 200, 300, 190);
        Drag(400, 200, 405, 300);
        Drag(400, 200, 395, 100);
        Drag(400, 200, 420, 200);
        Assert.Equal("right |Left |  Jump |Slide|", Output.Replace("\r", "").Replace("\n", "|"));
    }

    [Fact]
    public void PlayerJumpControllerRisesToVSquaredOverTwoGAndComesBack()
    {
        GameObject obj = null;
        Scene(() => obj = new GameObject("Jumper"));
        // Added after the scene is built, the controller starts on the next frame, before Space is
        // held.
        obj.AddComponent<PlayerJumpController>();
        Host.Frame();
        Host.Key(KeyCode.Space, true);
        float[] heights = new float[110];
        for (int i = 0; i < heights.Length; i++)
        {
            Host.Frame();
            heights[i] = obj.transform.position.y;
        }
        // IndexOf needs a frame landing exactly on 5; the asserted 5 and 3.75 fit a launch speed
        // of 10 and gravity of 10: 10 squared over 20 is 5, and 10 times 0.5 minus 10 times 0.25
        // over 2 is 3.75.
        int peak = System.Array.IndexOf(heights, 5f);
        // Half a second up from the ground, and half a second down from the peak: v t - g t t / 2 and 5 - g t t / 2.
        Assert.InRange(heights[25], 3.74f, 3.76f);
        Assert.InRange(peak, 50, 51);
        Assert.InRange(heights[peak + 25], 3.74f, 3.76f);
        // After 110 frames, past the whole flight, the object is back at height 0.
        Assert.Equal(0f, obj.transform.position.y, 3);
    }

    [Fact]
    public void ProjecLaunchesOnARightClick()
    {
        Projec projec = null;
        Scene(() =>
        {
            GameObject obj = new GameObject("Ball");
            obj.transform.position = new Vector3(0, 4.9f, 0);
            obj.AddComponent<Rigidbody>().useGravity = false;
            projec = obj.AddComponent<Projec>();
            projec.range = 10;
        });
        Host.Frame();
        Assert.Equal(Vector3.zero, projec.GetComponent<Rigidbody>().velocity);
        // Button 1 is the right button; with gravity off the ball is at rest until then, and the
        // launch speed along x equals range, 10.
        Host.Mouse(0, 0, 1, true);
        Host.Frame();
        Assert.Equal(10f, projec.GetComponent<Rigidbody>().velocity.x, 3);
    }

    [Theory]
    [InlineData(-3f, "Untagged", true)]
    [InlineData(3f, "Untagged", false)]
    [InlineData(-3f, "Player", false)]
    public void DragScriptFollowsTheMouseOnTheLeftHalfOnly(float x, string tag, bool moves)
    {
        GameObject obj = null;
        Scene(() =>
        {
            GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.transform.position = new Vector3(0, 0, -10);
            camera.AddComponent<Camera>();
            obj = Box("Dragged", new Vector3(x, 0, 0), Vector3.one);
            obj.tag = tag;
            obj.AddComponent<DragScript>();
        });
        // The camera 10 units away maps 48 pixels to one world unit around the screen centre at
        // 400, so a drag of 48 right and 24 up moves the object by (1, 0.5). Only untagged objects
        // on the left half move.
        float screenX = 400 + x * 48;
        Drag(screenX, 240, screenX + 48, 264);
        Assert.Equal(moves ? new Vector3(x + 1, 0.5f, 0) : new Vector3(x, 0, 0), obj.transform.position);
    }

    [Fact]
    public void SurfaceShiftMovesPlanesBackAndRefillsOneBehindTheCamera()
    {
        Transform plane1 = null, plane2 = null;
        SurfaceShiftHandler shift1 = null;
        Scene(() =>
        {
            new GameObject("Main Camera").transform.position = new Vector3(0, 5, -10);
            GameObject.Find("Main Camera").AddComponent<CameraHandler>();
            plane1 = new GameObject("Pln1").transform;
            plane2 = new GameObject("Pln2").transform;
            plane1.localScale = plane2.localScale = new Vector3(10, 1, 40);
            LevelHandler level = new GameObject("LevelHandler").AddComponent<LevelHandler>();
            level.LoadLevelArray = new[] { Host.MakePrefab(new GameObject("PieceA")), Host.MakePrefab(new GameObject("PieceB")) };
            level.LoadObsticlelArray = new[] { Host.MakePrefab(new GameObject("Obstacles")) };
            level.pln1 = plane1.gameObject;
            level.pln2 = plane2.gameObject;
            foreach (Transform plane in new[] { plane1, plane2 })
            {
                SurfaceShiftHandler shift = plane.gameObject.AddComponent<SurfaceShiftHandler>();
                shift.relativeSurface = plane == plane1 ? plane2 : plane1;
                shift.moveSurfaceSpeed = 10;
                shift.MaxSpeed = 11;
                shift.SurfaceMoveTime = 1;
                shift.SpeedIncreaseTime = 1.5f;
                shift1 = shift1 ?? shift;
            }
        });
        Host.Frame();
        // After one frame the level pieces are spawned: plane1 has two children and plane2 sits 40
        // units ahead, matching the planes' z scale, with its first piece at z 40.
        Assert.Equal(2, plane1.childCount);
        Assert.Equal(40, plane2.position.z);
        Assert.Equal(new Vector3(0, 0, 40), plane2.GetChild(0).position);
        Seconds(0.9f);
        // Nothing moves before SurfaceMoveTime, 1 s; by 2.4 s plane1 has moved back 9 to 15 units,
        // and the speed has risen from 10 toward MaxSpeed 11.
        Assert.Equal(0, plane1.position.z);
        Seconds(1.5f);
        Assert.InRange(plane1.position.z, -15f, -9f);
        Assert.InRange(shift1.moveSurfaceSpeed, 10.5f, 11.03f);
        GameObject firstPiece = plane1.GetChild(0).gameObject;
        Seconds(2);
        // The conditional goes through Unity's bool conversion, so a destroyed piece counts as
        // null; plane1 has been moved 40 ahead of plane2 and refilled with clones.
        Assert.Null(firstPiece ? firstPiece : null);
        Assert.InRange(plane1.position.z - plane2.position.z, 40f, 40.3f);
        Assert.Equal(2, plane1.childCount);
        Assert.EndsWith("(Clone)", plane1.GetChild(0).name);
    }
}
