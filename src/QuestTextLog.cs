/*
 * Runs a level's scripted sequence as numbered steps. Each step switches which vehicle the player
 * controls and which camera is live, and shows or hides objects and prompts. questNum starts at 1
 * and is advanced from outside, for example by ParkingButton.ParkedHere, and in level 2 also by
 * the step-3 unload check itself. On every frame Update starts a new QuestLog coroutine that runs
 * the block for the current level and step, then checks two static game-over flags. While either
 * flag is set, it forces the game-over menu and parks both vehicles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestTextLog : MonoBehaviour
{
    public Text questTextLog;

    /// <summary>
    /// Step number from 1 to 6, read on every frame by QuestLog; any other value makes QuestLog do
    /// nothing.
    /// </summary>
    public int questNum;

    /// <summary>
    /// Shown at step 3 and hidden again at step 4 in every level.
    /// </summary>
    public GameObject lvlObj;
    public GameObject parkingButton;
    public GameObject forklift, truck;
    public GameObject flCam, trailer, truckCam, timer;
    public GameObject truckBeam, truckExit, mainMenuButton, ObjectiveChecktxt, pauseButton, unloadArea;
    /// <summary>
    /// Selects which step sequence QuestLog runs; if more than one is set, each set level's blocks
    /// run in turn within the same coroutine.
    /// </summary>
    public bool level1, level2, level3;

    /// <summary>
    /// Level 2 step 3 advances only when all three of these report their item as unloaded.
    /// </summary>
    public UnloadingArea plateUnloadCheck, frameUnloadCheck, blockUnloadCheck;
    public GameObject parking, gameOverMenu, timesUpText, itemHasBeenDamagedTxt, loadInfoTxt, fadeOut, fadeIn;

    /// <summary>
    /// Counts how many coroutine runs have found all three items unloaded in level 2 step 3; only
    /// the first run, at count 1, advances questNum. It is never reset.
    /// </summary>
    int counter;

    // Start is called before the first frame update
    void Start()
    {
        // Set here, so any value entered in the Inspector is replaced with step 1 at startup.
        questNum = 1;
        // Overwrites any Text assigned in the Inspector, so a Text component must sit on this
        // GameObject.
        questTextLog = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts on every frame, so the current step's actions repeat once per
        // frame. Runs started on earlier frames may still be inside a WaitForSeconds, and they
        // carry on afterwards even if questNum has changed in the meantime.
        StartCoroutine(QuestLog());

        // Reapplied on every frame while the static flag stays set. Setting both vehicles to
        // parking makes NewCarUserControl zero their steering and torque and hold their brakes.
        if(CreateItem.itemHasBeenDamaged)
        {
            pauseButton.SetActive(false);
            gameOverMenu.SetActive(true);
            itemHasBeenDamagedTxt.SetActive(true);
            questTextLog.text = "";
            truck.GetComponent<NewCarUserControl>().IsParking(true);
            forklift.GetComponent<NewCarUserControl>().IsParking(true);
            timer.GetComponent<CountdownTimer>().StopTime(true);
        }

        // Same end state as the damage case but with the time-up text; if both flags are set, both
        // texts end up active.
        if(CountdownTimer.timeRunsOut)
        {
            pauseButton.SetActive(false);
            gameOverMenu.SetActive(true);
            timesUpText.SetActive(true);
            questTextLog.text = "";
            truck.GetComponent<NewCarUserControl>().IsParking(true);
            forklift.GetComponent<NewCarUserControl>().IsParking(true);
            timer.GetComponent<CountdownTimer>().StopTime(true);
        }
    }

    /// <summary>
    /// Steps are tested with separate ifs rather than else-ifs. If questNum changes during a wait,
    /// the same run falls through into the block for the new value. When no block matches, the
    /// coroutine ends without yielding.
    /// </summary>
    IEnumerator QuestLog()
    {
        if(level1)
        {
            // Step 1: hand control to the truck. The forklift is parked and made kinematic, so
            // physics forces no longer move it, while the truck is released and made dynamic.
            if (questNum == 1)
            {
                fadeOut.SetActive(true);
                flCam.SetActive(false);
                truckCam.SetActive(true);
                forklift.GetComponent<NewCarUserControl>().IsParking(true);
                truck.GetComponent<NewCarUserControl>().IsParking(false);
                forklift.GetComponent<Rigidbody>().isKinematic = true;
                truck.GetComponent<Rigidbody>().isKinematic = false;
                // The prompt appears one second after the fade starts, and the parking button two
                // seconds after that.
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Level1 Start \r\nTruck Arrival: Maneuver the truck first inside the warehouse and if you are decided where to park Click Park Here! button or Press P key";
                yield return new WaitForSeconds(2f);
                parkingButton.SetActive(true);
            }

            // Step 2: the reverse swap, which gives control and the camera to the forklift after a
            // one-second pause.
            if (questNum == 2)
            {
                parkingButton.SetActive(false);
                yield return new WaitForSeconds(1f);
                forklift.GetComponent<NewCarUserControl>().IsParking(false);
                truck.GetComponent<NewCarUserControl>().IsParking(true);
                forklift.GetComponent<Rigidbody>().isKinematic = false;
                truck.GetComponent<Rigidbody>().isKinematic = true;
                flCam.SetActive(true);
                truckCam.SetActive(false);
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Manuever the forklift and Interact with the delivery truck driver. Go near him and he will give you the items you need to load";
            }

            // Step 3: after the three-second fade, the level objects, timer and load info appear
            // and the prompt is cleared.
            if (questNum == 3)
            {
                fadeIn.SetActive(true);
                yield return new WaitForSeconds(3f);
                lvlObj.SetActive(true);
                questTextLog.text = "";
                timer.SetActive(true);
                loadInfoTxt.SetActive(true);
            }

            // Step 4 hides the level objects and shows the success message one second later.
            if (questNum == 4)
            {
                lvlObj.SetActive(false);
                yield return new WaitForSeconds(1f);
                questTextLog.text = "All Items needed Successfully Deliver to Truck! After loading you may proceed now to parking area.";
            }

            // Step 5: control and the camera return to the truck for departure. StopTime(true) is
            // called on the countdown, and the exit area replaces the parking area.
            if (questNum == 5)
            {
                yield return new WaitForSeconds(1f);
                flCam.SetActive(false);
                truckCam.SetActive(true);
                truckBeam.SetActive(true);
                timer.GetComponent<CountdownTimer>().StopTime(true);
                truck.GetComponent<NewCarUserControl>().IsParking(false);
                forklift.GetComponent<NewCarUserControl>().IsParking(true);
                forklift.GetComponent<Rigidbody>().isKinematic = true;
                truck.GetComponent<Rigidbody>().isKinematic = false;
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Truck departure. Maneuver the truck outside the warehouse and Go to the truck exit area";
                truckExit.SetActive(true);
                parking.SetActive(false);
            }

            // Step 6: clears the prompt and parks the truck. The results text appears three
            // seconds after the step begins and the main menu button two seconds later.
            if (questNum == 6)
            {
                loadInfoTxt.SetActive(false);
                pauseButton.SetActive(false);
                questTextLog.text = "";
                yield return new WaitForSeconds(1f);
                truckExit.SetActive(false);
                truck.GetComponent<NewCarUserControl>().IsParking(true);
                yield return new WaitForSeconds(2f);
                ObjectiveChecktxt.SetActive(true);
                yield return new WaitForSeconds(2f);
                mainMenuButton.SetActive(true);
            }
        }

        // Level 2 follows the same six steps with these differences: truckBeam is shown on arrival
        // and hidden at the swap, step 3 also shows the unload area and advances itself, and step
        // 4 activates the parking area.
        if(level2)
        {
            if (questNum == 1)
            {
                fadeOut.SetActive(true);
                flCam.SetActive(false);
                truckCam.SetActive(true);
                forklift.GetComponent<NewCarUserControl>().IsParking(true);
                truck.GetComponent<NewCarUserControl>().IsParking(false);
                forklift.GetComponent<Rigidbody>().isKinematic = true;
                truck.GetComponent<Rigidbody>().isKinematic = false;
                truckBeam.SetActive(true);
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Level2 Start \r\nTruck Arrival: Maneuver the truck first inside the warehouse and if you are decided where to park Click Park Here! button";
                yield return new WaitForSeconds(2f);
                parkingButton.SetActive(true);
            }

            if (questNum == 2)
            {
                parkingButton.SetActive(false);
                yield return new WaitForSeconds(1f);
                forklift.GetComponent<NewCarUserControl>().IsParking(false);
                truck.GetComponent<NewCarUserControl>().IsParking(true);
                forklift.GetComponent<Rigidbody>().isKinematic = false;
                truck.GetComponent<Rigidbody>().isKinematic = true;
                flCam.SetActive(true);
                truckCam.SetActive(false);
                truckBeam.SetActive(false);
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Interact with the delivery truck driver. Go near him and he will give you task to start";
            }

            if (questNum == 3)
            {
                fadeIn.SetActive(true);
                yield return new WaitForSeconds(3f);
                lvlObj.SetActive(true);
                timer.SetActive(true);
                unloadArea.SetActive(true);
                questTextLog.text = "";
                // Checked only after the three-second wait. Runs started on later frames while
                // questNum was still 3 reach this point too, so counter lets only the first add
                // one. Without it each would add another step and skip past 4 and 5. For example,
                // the first run sets counter to 1 and questNum to 4, and the next sets counter to
                // 2 and leaves questNum alone.
                if (plateUnloadCheck.plateisUnload && blockUnloadCheck.blockisUnload && frameUnloadCheck.frameisUnload)
                {
                    counter++;
                    if (counter < 2)
                    {
                        questNum++;
                    }
                }
            }

            // Because the step-3 check comes before this block, the run that advanced questNum
            // continues straight into step 4.
            if (questNum == 4)
            {
                lvlObj.SetActive(false);
                yield return new WaitForSeconds(1f);
                questTextLog.text = "All items successfully unload from Truck!  You may proceed now to parking area after.";
                parking.SetActive(true);
            }

            if (questNum == 5)
            {
                yield return new WaitForSeconds(1f);
                flCam.SetActive(false);
                truckCam.SetActive(true);
                timer.GetComponent<CountdownTimer>().StopTime(true);
                truck.GetComponent<NewCarUserControl>().IsParking(false);
                forklift.GetComponent<NewCarUserControl>().IsParking(true);
                forklift.GetComponent<Rigidbody>().isKinematic = true;
                truck.GetComponent<Rigidbody>().isKinematic = false;
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Truck departure. Maneuver the truck outside the warehouse and Go to the truck exit area";
                truckExit.SetActive(true);
                parking.SetActive(false);
            }

            // Final step, like level 1's but with the exit area hidden before the first wait.
            if (questNum == 6)
            {
                loadInfoTxt.SetActive(false);
                truckExit.SetActive(false);
                questTextLog.text = "";
                yield return new WaitForSeconds(1f);
                truck.GetComponent<NewCarUserControl>().IsParking(true);
                pauseButton.SetActive(false);
                yield return new WaitForSeconds(2f);
                ObjectiveChecktxt.SetActive(true);
                yield return new WaitForSeconds(2f);
                mainMenuButton.SetActive(true);
            }
        }

        // Level 3 matches level 1, except that the trailer's Rigidbody is switched along with the
        // truck's: dynamic while the truck is driven and kinematic while the forklift is.
        if(level3)
        {
            if (questNum == 1)
            {
                fadeOut.SetActive(true);
                flCam.SetActive(false);
                truckCam.SetActive(true);
                forklift.GetComponent<NewCarUserControl>().IsParking(true);
                truck.GetComponent<NewCarUserControl>().IsParking(false);
                forklift.GetComponent<Rigidbody>().isKinematic = true;
                truck.GetComponent<Rigidbody>().isKinematic = false;
                trailer.GetComponent<Rigidbody>().isKinematic = false;
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Level3 Start \r\nTruck Arrival: Maneuver the truck first inside the warehouse and if you are decided where to park Click Park Here! button or Press P key";
                yield return new WaitForSeconds(2f);
                parkingButton.SetActive(true);
            }

            if (questNum == 2)
            {
                parkingButton.SetActive(false);
                yield return new WaitForSeconds(1f);
                forklift.GetComponent<NewCarUserControl>().IsParking(false);
                truck.GetComponent<NewCarUserControl>().IsParking(true);
                forklift.GetComponent<Rigidbody>().isKinematic = false;
                truck.GetComponent<Rigidbody>().isKinematic = true;
                trailer.GetComponent<Rigidbody>().isKinematic = true;
                flCam.SetActive(true);
                truckCam.SetActive(false);
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Manuever the forklift and Interact with the delivery truck driver. Go near him and he will give you the items you need to load";
            }

            if (questNum == 3)
            {
                fadeIn.SetActive(true);
                yield return new WaitForSeconds(3f);
                lvlObj.SetActive(true);
                questTextLog.text = "";
                timer.SetActive(true);
                loadInfoTxt.SetActive(true);
            }

            if (questNum == 4)
            {
                lvlObj.SetActive(false);
                yield return new WaitForSeconds(1f);
                questTextLog.text = "All Items needed Successfully Deliver to Truck! After loading you may proceed now to parking area.";
            }

            if (questNum == 5)
            {
                yield return new WaitForSeconds(1f);
                flCam.SetActive(false);
                truckCam.SetActive(true);
                timer.GetComponent<CountdownTimer>().StopTime(true);
                truck.GetComponent<NewCarUserControl>().IsParking(false);
                forklift.GetComponent<NewCarUserControl>().IsParking(true);
                forklift.GetComponent<Rigidbody>().isKinematic = true;
                truck.GetComponent<Rigidbody>().isKinematic = false;
                trailer.GetComponent<Rigidbody>().isKinematic = false;
                yield return new WaitForSeconds(1f);
                questTextLog.text = "Truck departure. Maneuver the truck outside the warehouse and Go to the truck exit area";
                truckExit.SetActive(true);
                parking.SetActive(false);
            }

            if (questNum == 6)
            {
                loadInfoTxt.SetActive(false);
                pauseButton.SetActive(false);
                questTextLog.text = "";
                yield return new WaitForSeconds(1f);
                truckExit.SetActive(false);
                truck.GetComponent<NewCarUserControl>().IsParking(true);
                yield return new WaitForSeconds(2f);
                ObjectiveChecktxt.SetActive(true);
                yield return new WaitForSeconds(2f);
                mainMenuButton.SetActive(true);
            }
        }
    }
}
