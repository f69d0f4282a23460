/*
 * Reads the level number from the one argument, clears the engine's state and builds that level's
 * scene, then reads standard input a line at a time until it ends. Each line is split into words,
 * and blank lines and lines whose first word starts with # are skipped. Run matches the first word
 * to a command that sets input and runs frames through Engine.Frame, registers contacts for the
 * next frame, calls a scene script directly, or prints the state through Show. A line that no
 * command accepts is echoed back as unknown.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one level: builds the level's scene and runs frames on commands typed
/// on standard input, one a line. The screen goes to standard output; Debug.Log and the scripts'
/// exceptions to standard error.
/// </summary>
static class Program
{
    /// <summary>
    /// Each simulated frame advances time by this many seconds, so one second of wait is 50 frames.
    /// </summary>
    const float FrameTime = 0.02f;
    static readonly string[] Axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y", "Mouse ScrollWheel" };

    static int Main(string[] args)
    {
        // There must be exactly one argument, and it must be 1, 2 or 3; anything else prints the
        // usage and exits with code 2.
        if (args.Length != 1 || !new[] { "1", "2", "3" }.Contains(args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- LEVEL (1, 2 or 3)");
            return 2;
        }
        // Every new GameObject adds itself to the engine's object list, so clearing must come
        // before Build; clearing after it would leave the frames with no objects to run.
        Engine.Clear();
        Scene scene = Scene.Build(int.Parse(args[0]));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so runs of spaces make no empty words and a line of only
            // spaces has no words at all.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && !words[0].StartsWith("#") && !Run(scene, words))
                Console.WriteLine("unknown command or name: " + line.Trim());
        }
        return 0;
    }

    /// <summary>
    /// Returns false when no case's guard holds, for instance wait abc or put with an unknown name,
    /// and the caller then reports the line.
    /// </summary>
    static bool Run(Scene scene, string[] words)
    {
        string rest = string.Join(" ", words.Skip(1));
        // An axis name may be two words; the value comes last.
        string axis = string.Join(" ", words.Skip(1).SkipLast(1));
        Collider item = null, place = null;
        // Computed before the switch for put and take; && stops at the first failed lookup, which
        // is why item and place start as null.
        bool itemAndPlace = words.Length == 3 && scene.items.TryGetValue(words[1], out item) && scene.places.TryGetValue(words[2], out place);
        switch (words[0])
        {
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                // For wait 0.5 this gives 0.5 / 0.02 = 25 frames; a count that rounds to zero or
                // below runs none.
                for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0; i--)
                    Engine.Frame(FrameTime);
                return true;
            // Checking the names first keeps Enum.Parse from throwing on an unknown name or
            // accepting a number. The key counts as down only in the one frame that runs and is
            // released after it.
            case "key" when words.Length == 2 && Enum.GetNames<KeyCode>().Contains(words[1]):
                KeyCode key = Enum.Parse<KeyCode>(words[1]);
                Engine.SetKey(key, true);
                Engine.Frame(FrameTime);
                Engine.SetKey(key, false);
                return true;
            // For axis Mouse X 0.5 the words in between give Mouse X and the last word gives 0.5.
            // The value stays set for later frames until another axis command changes it.
            case "axis" when Axes.Contains(axis) && float.TryParse(words[^1], out float value):
                Engine.SetAxis(axis, value);
                Engine.Frame(FrameTime);
                return true;
            // Sets or clears the button without running a frame; it stays held until button Fire2
            // 0.
            case "button" when words.Length == 3 && words[1] == "Fire2" && (words[2] == "1" || words[2] == "0"):
                Engine.SetButton(words[1], words[2] == "1");
                return true;
            case "click" when rest == "park":
                // ParkedHere is called directly, with no frame, and only while the quest's parking
                // button object is active.
                if (scene.quest.parkingButton.activeSelf)
                    scene.parkingButton.ParkedHere();
                else
                    Console.WriteLine("the Park Here! button is not shown");
                return true;
            case "skybox" when int.TryParse(rest, out int option) && option >= 0 && option < scene.skyboxChanger.Skyboxes.Length:
                // The guard bounds the option by the Skyboxes array. The dropdown's value is set
                // before ChangeSkybox is called, and no frame runs.
                scene.skyboxes.value = option;
                scene.skyboxChanger.ChangeSkybox();
                return true;
            case "put" when itemAndPlace:
                // This only registers the contact. OnTriggerEnter reaches both objects at the next
                // frame and OnTriggerStay at each frame after. Take makes the next frame send
                // OnTriggerExit and drop the contact.
                Engine.Touch(item, place);
                return true;
            case "take" when itemAndPlace:
                Engine.Part(item, place);
                return true;
            case "hit" when words.Length == 3 && scene.items.TryGetValue(words[1], out item) && float.TryParse(words[2], out float speed):
                // The item hits the floor with an upward relative velocity of the given speed;
                // OnCollisionEnter goes to both objects once, at the next frame.
                Engine.Collide(item, scene.floor, new Vector3(0, speed, 0));
                return true;
            case "show" when words.Length == 1:
                Show(scene);
                return true;
        }
        return false;
    }

    static void Show(Scene scene)
    {
        QuestTextLog quest = scene.quest;
        Text timer = scene.countdown.textDisplay;
        Console.WriteLine("stage: " + quest.questNum);
        Console.WriteLine("quest: " + Lines(quest.GetComponent<Text>().text));
        Console.WriteLine("timer: " + timer.text + " " + timer.color);
        Console.WriteLine("load info: " + Lines(scene.loadInfo.text));
        Console.WriteLine("weight: " + Lines(scene.weightText.text) + " " + scene.weightText.color);
        // Results are printed only while the objective text object is active.
        if (quest.ObjectiveChecktxt.activeSelf)
            Console.WriteLine("results: " + Lines(scene.results.GetComponent<Text>().text));
        // Names of the quest objects that are active now.
        Console.WriteLine("shown: " + string.Join(", ", scene.questObjects.Where(o => o.Value.activeSelf).Select(o => o.Key)));
        Vehicle("forklift", scene.forklift);
        Vehicle("truck", scene.truck);
        // Whichever camera's object is active: the truck camera when the forklift camera's object
        // is not.
        Camera camera = quest.flCam.activeSelf ? scene.flCam : scene.truckCam;
        Console.WriteLine("camera: " + camera.gameObject.name + " field of view " + camera.fieldOfView + ", position " + camera.transform.position + ", angles " + camera.transform.eulerAngles);
        // Prints nothing after the label when no skybox has been set.
        Console.WriteLine("skybox: " + RenderSettings.skybox?.name);
        Console.WriteLine("van: " + scene.van.lastPlayed);
        // The transform's angle setter keeps this between 0 and 360; it is printed to one decimal.
        Console.WriteLine("marker: " + quest.lvlObj.transform.eulerAngles.y.ToString("F1"));
    }

    static void Vehicle(string name, NewCarUserControl vehicle)
    {
        Console.WriteLine(name + ": kinematic " + vehicle.GetComponent<Rigidbody>().isKinematic + ", wheels steer/motor/brake "
            + string.Join(" ", vehicle.wheels.Select(w => w.steerAngle + "/" + w.motorTorque + "/" + w.brakeTorque)));
    }

    /// <summary>
    /// Replaces each CRLF with a newline and two spaces, so multi-line text is indented under its
    /// label; a lone LF is left as it is.
    /// </summary>
    static string Lines(string text)
    {
        return text.Replace("\r\n", "\n  ");
    }
}
