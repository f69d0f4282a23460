/*
 * Covers item damage, the platform's load boards, unloading goals and level scores. Collisions are
 * faked with Engine.Collide, whose relative velocity is the speed of the hit. Entering and leaving
 * trigger areas are faked with Engine.Touch and Engine.Part, and the tests wait a few frames for
 * the scripts to react. Damage done early shows up in later checks: a beam hit at 5.5 is later
 * scored as 94%, and a beam hit at 10 reads 90/100 on the board. Static results such as
 * CreateItem.itemHasBeenDamaged and ObjectiveCheck's level scores are read directly once the
 * frames have run.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
    [Fact]
    public void HardHitsCostTheirSpeedUntilTheItemIsDamaged()
    {
        Scene scene = Play.Level(1);
        CreateItem beam = scene.items["Beam1"].GetComponent<CreateItem>();
        Play.Wait(0.1f);
        // A hit at speed 5.5 takes 5.5 off the beam's 100, leaving 94.5.
        Engine.Collide(scene.items["Beam1"], scene.floor, new Vector3(0, 5.5f, 0));
        Play.Wait(0.1f);
        Assert.Equal(94.5f, beam.beamCurrentDP);
        // A hit at 3 takes nothing off, so harmless speeds lie somewhere below 5.5.
        Engine.Collide(scene.items["Beam1"], scene.floor, new Vector3(0, 3, 0));
        Play.Wait(0.1f);
        Assert.Equal(94.5f, beam.beamCurrentDP);
        Assert.False(CreateItem.itemHasBeenDamaged);

        // A hit equal to all the DP left damages the item and ends the game: the quest text
        // clears, the game-over menu shows and the forklift brakes.
        Engine.Collide(scene.items["Beam1"], scene.floor, new Vector3(0, 94.5f, 0));
        Play.Wait(0.1f);
        Assert.True(CreateItem.itemHasBeenDamaged);
        Assert.True(scene.quest.itemHasBeenDamagedTxt.activeSelf);
        Assert.True(scene.quest.gameOverMenu.activeSelf);
        Assert.Equal("", scene.quest.questTextLog.text);
        Assert.Equal(1000, scene.forklift.wheels[0].brakeTorque);
    }

    [Fact]
    public void PlatformBoardShowsWeightBandAndItemsInOrder()
    {
        Scene scene = Play.Level(3);
        Collider platform = scene.places["platform"];
        Engine.Touch(scene.items["Beam1"], platform);
        Play.Wait(0.1f);
        // Beam1 alone weighs 500, which is the light band, shown in white; the board's lines are
        // joined with \r\n.
        Assert.Equal("Weight on Platform: 500\r\nStatus : Light load", scene.weightText.text);
        Assert.Equal(Color.white, scene.weightText.color);

        Engine.Touch(scene.items["BundleOfTubes1"], platform);
        Engine.Touch(scene.items["Plate1"], platform);
        Play.Wait(0.1f);
        // 500 + 600 + 100 = 1200, and the load board lists the items in the order they touched,
        // each with its weight, current DP and full DP.
        Assert.Equal(1200, scene.platform.totalWeight);
        Assert.Equal("Item: Beam Weight: 500kg DP: 100/100\r\nItem: Bundle of Tubes Weight: 600kg DP: 80/80\r\nItem: Plate Weight: 100kg DP: 50/50\r\n", scene.loadInfo.text);

        // Beam2 takes a hit of 10 before it goes on, so it reads 90/100; the total of 1700 is in
        // the yellow band.
        Engine.Collide(scene.items["Beam2"], scene.floor, new Vector3(0, 10, 0));
        Play.Wait(0.1f);
        Engine.Touch(scene.items["Beam2"], platform);
        Play.Wait(0.1f);
        Assert.Equal(Color.yellow, scene.weightText.color);
        Assert.EndsWith("Status : Heavy load , the vehicle have a chance of hard to control", scene.weightText.text);

        // A second bundle makes 2300, the red band at maximum capacity.
        Engine.Touch(scene.items["BundleOfTubes2"], platform);
        Play.Wait(0.1f);
        Assert.Equal("Weight on Platform: 2300\r\nStatus : Load at maximum weight capacity, the vehicle have a chance to tipping over and cause damage to vehicle", scene.weightText.text);
        Assert.Equal(Color.red, scene.weightText.color);

        // The plate leaving takes off its 100, giving 2200, and removes its line.
        Engine.Part(scene.items["Plate1"], platform);
        Play.Wait(0.1f);
        Assert.Equal(2200, scene.platform.totalWeight);
        Assert.DoesNotContain("Plate", scene.loadInfo.text);

        // One of two beams leaves: the board keeps the other's line.
        Engine.Part(scene.items["Beam1"], platform);
        Play.Wait(0.1f);
        // The beam line stays first and carries Beam2's 90/100, ahead of both bundles, though
        // Beam2 touched after Bundle of Tubes1.
        Assert.Equal("Item: Beam Weight: 500kg DP: 90/100\r\nItem: Bundle of Tubes Weight: 600kg DP: 80/80\r\nItem: Bundle of Tubes Weight: 600kg DP: 80/80\r\n", scene.loadInfo.text);
    }

    [Fact]
    public void UnloadingTheGoalsExactlyAdvancesTheStage()
    {
        Scene scene = Play.Level(2);
        Play.ToStage(scene, 3);
        // Frame1 is hit at 6 before unloading, and frameList later holds 80 for it.
        Engine.Collide(scene.items["Frame1"], scene.floor, new Vector3(0, 6, 0));
        Play.Wait(0.1f);
        Engine.Touch(scene.items["Frame1"], scene.places["frames"]);
        Engine.Touch(scene.items["Frame2"], scene.places["frames"]);
        Engine.Touch(scene.items["Blocks1"], scene.places["blocks"]);
        Play.Wait(3.5f);
        // Frames and blocks alone keep the stage at 3; the plate, after a 5 s wait, moves it to 4.
        Assert.Equal(3, scene.quest.questNum);

        Engine.Touch(scene.items["Plate1"], scene.places["plates"]);
        Play.Wait(5);
        Assert.Equal(4, scene.quest.questNum);
        Assert.Equal(new[] { 80f, 100f }, scene.quest.frameUnloadCheck.frameList);

        // A third frame made at run time, tagged Frame and marked as a frame, stops the frames
        // place counting as unloaded, so the goal needs the exact number.
        GameObject extra = new GameObject("Frame3") { tag = "Frame" };
        extra.AddComponent<CreateItem>().frame = true;
        Engine.Touch(extra.AddComponent<Collider>(), scene.places["frames"]);
        Play.Wait(0.1f);
        Assert.False(scene.quest.frameUnloadCheck.frameisUnload);

        // The first frame in leaves, and its percentage with it.
        Engine.Part(scene.items["Frame1"], scene.places["frames"]);
        Play.Wait(0.1f);
        // The first entry, 80, goes with Frame1, leaving Frame2's 100 and the extra frame's 100.
        Assert.Equal(new[] { 100f, 100f }, scene.quest.frameUnloadCheck.frameList);
    }

    [Fact]
    public void LoadedItemsAndTimeLeftMakeLevel1Score()
    {
        Scene scene = Play.Level(1);
        Play.ToStage(scene, 3);
        Engine.Collide(scene.items["Beam1"], scene.floor, new Vector3(0, 5.5f, 0));
        // These hits are what later score Beam1 at 94% and Tube1 at 50%.
        Engine.Collide(scene.items["Tube1"], scene.floor, new Vector3(0, 10, 0));
        Play.Wait(0.1f);
        foreach (string item in new[] { "Beam1", "Beam2", "Tube1", "BundleOfTubes1" })
            Engine.Touch(scene.items[item], scene.places["truck"]);
        Play.Wait(0.1f);
        // Leaving the truck drops Beam1's entry, so beamList keeps only Beam2's 100; Beam1 is then
        // touched back before the stage moves on.
        Engine.Part(scene.items["Beam1"], scene.places["truck"]);
        Play.Wait(0.1f);
        Assert.Equal(new[] { 100f }, scene.truckLoad.beamList);
        Engine.Touch(scene.items["Beam1"], scene.places["truck"]);

        Play.ToStage(scene, 5);
        // 320 seconds left at stage 6 gives a time bonus of ten points a second, 3200.
        scene.countdown.totalTime = 320;
        Play.ToStage(scene, 6);
        Play.Wait(1.5f);
        Assert.True(scene.quest.ObjectiveChecktxt.activeSelf);
        // 4638 is 344, the sum of the four DP percentages, plus the 320 seconds left, the 774
        // durability bonus and the 3200 time bonus.
        Assert.Equal("LEVEL 1 COMPLETE ! \r\n\r\nItem No.1: Beam DP:   100%\r\nItem No.2: Beam DP:   94%\r\nItem No.3: Tube DP:   50%\r\nItem No.4: Bundle of Tubes DP:   100%"
            + "\r\nTOTAL DURABILTY BONUS SCORE:     774\r\nREMAINING TIME BONUS SCORE:    3200\r\n_______________________________\r\nTOTAL SCORE:   4638", scene.results._text.text);

        // At 299 seconds the bonus drops to five points a second, 1495, so the level 1 threshold
        // lies between 299 and 320.
        scene.countdown.totalTime = 299;
        Engine.Frame(0.02f);
        Assert.Equal(344 + 299 + 774 + 1495, ObjectiveCheck.level1TotalScore);
    }

    [Fact]
    public void Level3ScoresEightItemsWithA450SecondThreshold()
    {
        Scene scene = Play.Level(3);
        Play.ToStage(scene, 3);
        foreach (Collider item in scene.items.Values)
            Engine.Touch(item, scene.places["truck"]);
        Play.ToStage(scene, 6);
        // At exactly 450 seconds the bonus is still ten a second, 4500; the 800 is eight items at
        // 100%.
        scene.countdown.totalTime = 450;
        Play.Wait(1.5f);
        Assert.Contains("Item No.4: Plate DP:   100%\r\nItem No.5: Beam DP:   100%\r\nItem No.6: Beam DP:   100%\r\nItem No.7: Bundle DP:   100%\r\nItem No.8: Bundle DP:   100%", scene.results._text.text);
        Assert.Equal(800 + 450 + 1000 + 4500, ObjectiveCheck.level3TotalScore);

        // One second fewer drops the bonus to five a second, 2245.
        scene.countdown.totalTime = 449;
        Engine.Frame(0.02f);
        Assert.Equal(800 + 449 + 1000 + 2245, ObjectiveCheck.level3TotalScore);
    }
}
