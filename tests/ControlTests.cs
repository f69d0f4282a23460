using UnityEngine;
using Xunit;

public class ControlTests
{
    [Fact]
    public void AxesDriveTheWheelsOfTheVehicleInUse()
    {
        Scene scene = Play.Level(1);
        Play.ToStage(scene, 2);
        Engine.SetAxis("Horizontal", 1);
        Engine.SetAxis("Vertical", 0.5f);
        Engine.Frame(0.02f);
        // The forklift steers with its rear wheels and drives with its front ones.
        Assert.Equal(new[] { 0f, 0f, -30f, -30f }, System.Array.ConvertAll(scene.forklift.wheels, w => w.steerAngle));
        // With Vertical at 0.5 the front wheels get 250; the truck, not in use at stage 2, gets
        // neither steering nor torque.
        Assert.Equal(new[] { 250f, 250f, 0f, 0f }, System.Array.ConvertAll(scene.forklift.wheels, w => w.motorTorque));
        Assert.All(scene.truck.wheels, w => Assert.Equal((0f, 0f), (w.steerAngle, w.motorTorque)));
    }

    [Fact]
    public void MouseTurnsAndZoomsTheCameraWithinItsLimits()
    {
        Scene scene = Play.Level(1);
        // Lets the level run a few frames before any input is set.
        Play.Wait(0.1f);
        Transform camera = scene.truckCam.transform;
        Engine.SetAxis("Mouse X", 1);
        Engine.SetAxis("Mouse Y", 100);
        Engine.SetAxis("Mouse ScrollWheel", 10);
        Engine.Frame(0.02f);
        Engine.SetAxis("Mouse X", 0);
        Engine.SetAxis("Mouse Y", 0);
        Play.Wait(15);
        // An input far past the limits leaves the pitch at 320, that is -40 wrapped into 0..360,
        // and the field of view at 30, so both are clamped; the 15 s wait lets the smoothing
        // settle.
        Assert.Equal(320, camera.eulerAngles.x, 0.01);
        Assert.Equal(10, camera.eulerAngles.y, 0.01);
        Assert.Equal(30, scene.truckCam.fieldOfView);

        Engine.SetAxis("Mouse Y", -100);
        Engine.SetAxis("Mouse ScrollWheel", -10);
        Engine.Frame(0.02f);
        Engine.SetAxis("Mouse Y", 0);
        Play.Wait(15);
        // The opposite push stops the pitch at 85 degrees and widens the view to 90.
        Assert.Equal(85, camera.eulerAngles.x, 0.01);
        Assert.Equal(90, scene.truckCam.fieldOfView);

        // Holding Fire2 for one frame puts the camera 1 unit from the truck.
        Engine.SetButton("Fire2", true);
        Engine.Frame(0.02f);
        Assert.Equal(1, Vector3.Distance(camera.position, scene.truck.transform.position), 0.001);
    }

    [Fact]
    public void SkyboxFollowsTheDropdown()
    {
        Scene scene = Play.Level(1);
        Engine.Frame(0.02f);
        // The dropdown value is set directly and the handler called by hand; the third skybox of
        // the changer must then be the one in RenderSettings.
        scene.skyboxes.value = 2;
        scene.skyboxChanger.ChangeSkybox();
        Assert.Same(scene.skyboxChanger.Skyboxes[2], RenderSettings.skybox);
    }

    [Fact]
    public void LeftArrowPlaysTheVanWings()
    {
        Scene scene = Play.Level(1);
        Engine.Frame(0.02f);
        // Nothing has played before the key; one frame with LeftArrow held plays the second wing
        // animation.
        Assert.Null(scene.van.lastPlayed);
        Play.Press(KeyCode.LeftArrow);
        Assert.Equal("WingedVanAnimation2", scene.van.lastPlayed);
    }

    [Fact]
    public void MarkerSpinsFiftyDegreesASecond()
    {
        Scene scene = Play.Level(1);
        Play.ToStage(scene, 3);
        float before = scene.quest.lvlObj.transform.eulerAngles.y;
        // Play.Wait(1) runs 50 frames of 0.02 s, so 50 degrees is 1 degree a frame.
        Play.Wait(1);
        Assert.Equal(50, scene.quest.lvlObj.transform.eulerAngles.y - before, 0.01);
    }
}
