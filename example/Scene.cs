/*
 * Creates every object and component that a level's scripts reference and assigns their fields,
 * then returns a Scene that holds the pieces the command loop needs. Colliders are recorded in
 * places and items under the names that put, take and hit accept, and each quest object is
 * recorded under its field name for show. Adding a component runs none of its code. Awake and
 * Start come on the first Engine.Frame and only for objects active then, so which quest objects
 * start active decides which scripts run from the start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that a level's scene holds and wires the scripts as their fields ask, as the
/// level's scene does in Unity. Call Engine.Clear() first.
/// </summary>
public class Scene
{
    public QuestTextLog quest;
    public ParkingButton parkingButton;
    public CountdownTimer countdown;
    public ObjectiveCheck results;
    public ItemLoadSystem platform;
    public LoadDetector truckLoad;
    public NewCarUserControl forklift, truck;
    public Camera flCam, truckCam;
    public Animator van;
    public Dropdown skyboxes;
    public SkyboxChanger skyboxChanger;
    public Text loadInfo, weightText;
    /// <summary>
    /// The surface that the hit command collides items against.
    /// </summary>
    public Collider floor;
    // platform, truck, frames, blocks and plates
    public readonly Dictionary<string, Collider> places = new Dictionary<string, Collider>();
    // Beam1, Beam2, Tube1, ...
    public readonly Dictionary<string, Collider> items = new Dictionary<string, Collider>();
    // QuestTextLog's objects, by their field names
    public readonly Dictionary<string, GameObject> questObjects = new Dictionary<string, GameObject>();

    public static Scene Build(int level)
    {
        Scene scene = new Scene();
        GameObject questText = new GameObject("QuestText");
        questText.AddComponent<Text>();
        // QuestTextLog shares its object with the Text that show prints as the quest.
        QuestTextLog quest = scene.quest = questText.AddComponent<QuestTextLog>();
        // Exactly one of these flags is true for levels 1 to 3.
        quest.level1 = level == 1;
        quest.level2 = level == 2;
        quest.level3 = level == 3;

        // Each starts inactive where a stage is the one that shows it.
        quest.lvlObj = scene.QuestObject("lvlObj", false);
        quest.parkingButton = scene.QuestObject("parkingButton", false);
        quest.forklift = scene.QuestObject("forklift", true);
        quest.truck = scene.QuestObject("truck", true);
        quest.flCam = scene.QuestObject("flCam", true);
        quest.trailer = scene.QuestObject("trailer", true);
        quest.truckCam = scene.QuestObject("truckCam", true);
        quest.timer = scene.QuestObject("timer", false);
        quest.truckBeam = scene.QuestObject("truckBeam", false);
        quest.truckExit = scene.QuestObject("truckExit", false);
        quest.mainMenuButton = scene.QuestObject("mainMenuButton", false);
        quest.ObjectiveChecktxt = scene.QuestObject("ObjectiveChecktxt", false);
        quest.pauseButton = scene.QuestObject("pauseButton", true);
        quest.unloadArea = scene.QuestObject("unloadArea", false);
        // The parking object starts active except in level 2.
        quest.parking = scene.QuestObject("parking", level != 2);
        quest.gameOverMenu = scene.QuestObject("gameOverMenu", false);
        quest.timesUpText = scene.QuestObject("timesUpText", false);
        quest.itemHasBeenDamagedTxt = scene.QuestObject("itemHasBeenDamagedTxt", false);
        quest.loadInfoTxt = scene.QuestObject("loadInfoTxt", true);
        quest.fadeOut = scene.QuestObject("fadeOut", false);
        quest.fadeIn = scene.QuestObject("fadeIn", false);

        // Each area's collider goes into places under frames, blocks or plates, and the matching
        // flag of its UnloadingArea is set.
        quest.frameUnloadCheck = scene.Area("framesArea", "frames");
        quest.frameUnloadCheck.framesArea = true;
        quest.blockUnloadCheck = scene.Area("blocksArea", "blocks");
        quest.blockUnloadCheck.blocksArea = true;
        quest.plateUnloadCheck = scene.Area("platesArea", "plates");
        quest.plateUnloadCheck.platesArea = true;

        // The countdown writes to the Text on the same timer object, and that object starts
        // inactive.
        Text timerText = quest.timer.AddComponent<Text>();
        scene.countdown = quest.timer.AddComponent<CountdownTimer>();
        scene.countdown.textDisplay = timerText;

        // The platform collider is listed as platform, and ItemLoadSystem gets the same object as
        // its forkPlatform.
        GameObject forkPlatform = new GameObject("forkPlatform") { tag = "ForkPlatform" };
        scene.places["platform"] = forkPlatform.AddComponent<Collider>();
        scene.platform = forkPlatform.AddComponent<ItemLoadSystem>();
        scene.platform.forkPlatform = forkPlatform;
        scene.loadInfo = new GameObject("LoadInfo").AddComponent<Text>();
        scene.weightText = new GameObject("WeightText").AddComponent<Text>();

        GameObject truckLoad = new GameObject("truckLoad");
        scene.places["truck"] = truckLoad.AddComponent<Collider>();
        scene.truckLoad = truckLoad.AddComponent<LoadDetector>();

        quest.ObjectiveChecktxt.AddComponent<Text>();
        // ObjectiveCheck sits on an object that starts inactive, so it gets no Awake, Start or
        // updates until that object is activated. Its level flags are copied from the quest's.
        ObjectiveCheck results = scene.results = quest.ObjectiveChecktxt.AddComponent<ObjectiveCheck>();
        results.level1 = quest.level1;
        results.level2 = quest.level2;
        results.level3 = quest.level3;
        results.load = scene.truckLoad;
        results.cdTime = scene.countdown;
        results.frameDP = quest.frameUnloadCheck;
        results.blocksDP = quest.blockUnloadCheck;
        results.plateDP = quest.plateUnloadCheck;

        (string type, int count)[] itemsAsked = level == 1 ? new[] { ("Beam", 2), ("Tube", 1), ("BundleOfTubes", 1) }
            : level == 2 ? new[] { ("Frame", 2), ("Blocks", 1), ("Plate", 1) }
            : new[] { ("Plate", 4), ("Beam", 2), ("BundleOfTubes", 2) };
        // Each item is named by type and number and tagged with its type. Level 1 makes Beam1,
        // Beam2, Tube1 and BundleOfTubes1, and level 3 makes Plate1 to Plate4, Beam1, Beam2,
        // BundleOfTubes1 and BundleOfTubes2. LoadDetector's switch handles only the Beam, Tube,
        // BundleOfTubes and Plate tags.
        foreach ((string type, int count) in itemsAsked)
        {
            for (int number = 1; number <= count; number++)
            {
                GameObject itemObject = new GameObject(type + number) { tag = type };
                scene.items[itemObject.name] = itemObject.AddComponent<Collider>();
                CreateItem item = itemObject.AddComponent<CreateItem>();
                // Exactly one of these flags is true for each item, matching its tag.
                item.beam = type == "Beam";
                item.tube = type == "Tube";
                item.bundleOfTubes = type == "BundleOfTubes";
                item.frame = type == "Frame";
                item.paletteOfBlocks = type == "Blocks";
                item.plate = type == "Plate";
            }
        }
        scene.floor = new GameObject("floor").AddComponent<Collider>();

        // The forklift steers with its rear wheels and drives its front wheels, and the truck does
        // the reverse. Both get the same steering, motor and brake limits.
        scene.forklift = Vehicle(quest.forklift, quest.flCam, CarSteerType.RearSteerWheels, CarDriveType.FrontWheelDrive);
        scene.truck = Vehicle(quest.truck, quest.truckCam, CarSteerType.FrontSteerWheels, CarDriveType.RearWheelDrive);
        // Read back after Vehicle has added the cameras.
        scene.flCam = quest.flCam.GetComponent<Camera>();
        scene.truckCam = quest.truckCam.GetComponent<Camera>();
        quest.trailer.AddComponent<Rigidbody>();
        // The Animator shares the truck object with WingedVan; show prints the state it last
        // played.
        scene.van = quest.truck.AddComponent<Animator>();
        quest.truck.AddComponent<WingedVan>();
        quest.lvlObj.AddComponent<Spin>();

        GameObject skyboxDropdown = new GameObject("skyboxDropdown");
        scene.skyboxes = skyboxDropdown.AddComponent<Dropdown>();
        scene.skyboxChanger = skyboxDropdown.AddComponent<SkyboxChanger>();
        // There are three materials, so the skybox command accepts 0, 1 and 2.
        scene.skyboxChanger.Skyboxes = new[] { new Material { name = "Day" }, new Material { name = "Sunset" }, new Material { name = "Night" } };

        // It is kept in no field, but it still runs each frame, since every new object joins the
        // engine's list and starts active.
        new GameObject("mainMenu").AddComponent<HighScore>();
        // Always active, so that P advances the stage at every stage.
        scene.parkingButton = new GameObject("parkHere").AddComponent<ParkingButton>();
        // The button's quest log is the quest built above.
        scene.parkingButton.questLog = quest;
        return scene;
    }

    /// <summary>
    /// Creates a named object with its starting activity and records it for show; a repeated name
    /// replaces the earlier entry.
    /// </summary>
    GameObject QuestObject(string name, bool active)
    {
        GameObject questObject = new GameObject(name);
        questObject.SetActive(active);
        questObjects[name] = questObject;
        return questObject;
    }

    /// <summary>
    /// Builds an unloading area whose collider is listed under place, for put and take.
    /// </summary>
    UnloadingArea Area(string name, string place)
    {
        GameObject area = new GameObject(name);
        places[place] = area.AddComponent<Collider>();
        return area.AddComponent<UnloadingArea>();
    }

    /// <summary>
    /// Gives the vehicle a body and its control with fixed limits, makes one wheel object per slot,
    /// and puts the camera and its follower on the camera object.
    /// </summary>
    static NewCarUserControl Vehicle(GameObject vehicle, GameObject cameraObject, CarSteerType steerType, CarDriveType driveType)
    {
        vehicle.AddComponent<Rigidbody>();
        NewCarUserControl control = vehicle.AddComponent<NewCarUserControl>();
        control.steerType = steerType;
        control.driveType = driveType;
        control.maxSteerAngle = 30;
        control.maxMotorTorque = 500;
        control.brakeTorque = 1000;
        // The loop fills as many slots as the control's wheels array declares. If the array is
        // declared without a size, AddComponent makes it empty and no wheel is made.
        for (int i = 0; i < control.wheels.Length; i++)
            control.wheels[i] = new GameObject(vehicle.name + "Wheel" + i).AddComponent<WheelCollider>();

        // CameraFollow follows the vehicle's transform with this camera, and the vehicle's
        // CamCollision gets the same camera.
        Camera camera = cameraObject.AddComponent<Camera>();
        CameraFollow follow = cameraObject.AddComponent<CameraFollow>();
        follow.mycamera = camera;
        follow.target = vehicle.transform;
        vehicle.AddComponent<CamCollision>().cam = camera;
        return control;
    }
}
