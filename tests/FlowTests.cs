/*
 * Follows the quest stages and the countdown through level 1. Each stage gets 3.5 s for its text
 * to play out and is ended by the parking button or by P. AssertInUse checks that the vehicle in
 * use has its camera on, a moving rigidbody and no brake, while the other vehicle has the reverse.
 * The countdown test runs frames until the timer shows, then writes totalTime directly to reach
 * each colour band and the time-up state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests
{
    [Fact]
    public void EachStageHandsControlToOneVehicle()
    {
        Scene scene = Play.Level(1);
        Play.Wait(3.5f);
        Assert.Equal(1, scene.quest.questNum);
        Assert.StartsWith("Level1 Start", scene.quest.questTextLog.text);
        Assert.True(scene.quest.parkingButton.activeSelf);
        AssertInUse(scene, false);

        // Parking ends stage 1 and hands control from the truck to the forklift.
        scene.parkingButton.ParkedHere();
        Play.Wait(3.5f);
        Assert.Equal(2, scene.quest.questNum);
        Assert.StartsWith("Manuever the forklift", scene.quest.questTextLog.text);
        Assert.False(scene.quest.parkingButton.activeSelf);
        AssertInUse(scene, true);

        // At stage 2 a P press alone moves on, and one second is enough to reach stage 3.
        Play.Press(KeyCode.P);
        Play.Wait(1);
        Assert.Equal(3, scene.quest.questNum);
    }

    // The vehicle not in use is parked, kinematic and off camera.
    static void AssertInUse(Scene scene, bool forklift)
    {
        Assert.Equal(forklift, scene.quest.flCam.activeSelf);
        Assert.Equal(!forklift, scene.quest.truckCam.activeSelf);
        Assert.Equal(!forklift, scene.forklift.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(forklift, scene.truck.GetComponent<Rigidbody>().isKinematic);
        // The first wheel's brake torque stands for the whole vehicle: 1000 when parked, 0 when
        // driven.
        Assert.Equal(forklift ? 0 : 1000, scene.forklift.wheels[0].brakeTorque);
        Assert.Equal(forklift ? 1000 : 0, scene.truck.wheels[0].brakeTorque);
    }

    [Fact]
    public void CountdownColoursByTimeLeftAndTimeUpEndsTheGame()
    {
        Scene scene = Play.Level(1);
        Play.Wait(3.5f);
        Play.Press(KeyCode.P);
        Play.Wait(3.5f);
        Play.Press(KeyCode.P);
        // The timer shows some frames after stage 3 begins, so frames run until it does, and one
        // more lets the countdown write its first text.
        while (!scene.quest.timer.activeSelf)
            Engine.Frame(0.02f);
        Engine.Frame(0.02f);
        Text timer = scene.countdown.textDisplay;
        Assert.Equal("10:03", timer.text);
        Assert.Equal(Color.white, timer.color);

        // Writing totalTime skips ahead: 119.61 less one 0.02 s frame is 119.59, which the test
        // expects to read 02:00 in yellow, while 30 falls in the red band.
        scene.countdown.totalTime = 119.61f;
        Engine.Frame(0.02f);
        Assert.Equal("02:00", timer.text);
        Assert.Equal(Color.yellow, timer.color);
        scene.countdown.totalTime = 30;
        Engine.Frame(0.02f);
        Assert.Equal(Color.red, timer.color);

        // 0.01 runs out within the first of the five frames; time-up brakes both vehicles and
        // hides the pause button.
        scene.countdown.totalTime = 0.01f;
        Play.Wait(0.1f);
        Assert.True(CountdownTimer.timeRunsOut);
        Assert.Equal("00:00", timer.text);
        Assert.True(scene.quest.timesUpText.activeSelf);
        Assert.True(scene.quest.gameOverMenu.activeSelf);
        Assert.False(scene.quest.pauseButton.activeSelf);
        Assert.Equal(1000, scene.forklift.wheels[0].brakeTorque);
        Assert.Equal(1000, scene.truck.wheels[0].brakeTorque);
        // Once time is up, a further second leaves totalTime where it stopped.
        float stopped = scene.countdown.totalTime;
        Play.Wait(1);
        Assert.Equal(stopped, scene.countdown.totalTime);
    }
}
