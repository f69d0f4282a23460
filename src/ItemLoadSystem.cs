using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks what stands in the fork platform trigger: total weight, per-type counts, and stock-board
/// text for each type.
/// </summary>
public class ItemLoadSystem : MonoBehaviour
{
    /* --------------- Variables  ---------------*/

    //Used to calculate what quantity the forklift is carrying
    public List<GameObject> load;

    //Total weight that the forkplatform is carrying
    public int totalWeight;

    private string newBeamInfo = "";
    private string newBundleInfo = "";
    private string newFrameInfo = "";
    private string newTubeInfo = "";
    private string newPlateInfo = "";
    private string newBlocksInfo = "";

    //Displays information about the weight of the objects
    private Text loadInfo;
    private Text weightInfo;

    //List to hold all items presented in the platform
    public List<string> beamList;
    public List<string> plateList;
    public List<string> frameList;
    public List<string> blocksList;
    public List<string> bundleList;
    public List<string> tubeList;

    public GameObject forkPlatform;  //To reference the pallet

    //Used to count the quantity of specific item beign carried
    public int beamQuantity, frameQuantity, plateQuantity, blocksQuantity, tubeQuantity, bundleQuantity;

    //Wil receive the info about the weight status
    private string weightStatus;

    //Information to be used in the stock board about the items stats
    private string  beaminfo, frameinfo, blocksinfo, plateinfo, tubeinfo, bundleinfo;


    void Start()
    {
        // The scene needs objects named LoadInfo and WeightText with Text components; otherwise
        // these lines throw.
        loadInfo = GameObject.Find("LoadInfo").GetComponent<Text>();
        weightInfo = GameObject.Find("WeightText").GetComponent<Text>();
        // Replaces any list from the Inspector, so the tracked load always starts empty.
        load = new List<GameObject>();
    }

    /// <summary>
    /// OnTriggerStay runs on every physics step while a collider is inside. The load check makes
    /// each object count once, and an object whose tag matches none of the types below is never
    /// added.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        //Checks if the item is not already registered in the list, once it does the same item can not be picked twice
        if (!load.Contains(other.gameObject))
        {
            //Checks if object is a Plate
            if (other.gameObject.tag == "Plate")
            {
                //Once the item is on the pallet a new item will be added to the list load to register it in
                load.Add(other.gameObject);

                //Pass the information from the script CreateItem.cs to this script
                int newWeight = other.gameObject.GetComponent<CreateItem>().plateMass;
                // Copies the item's text as it is now. Later durability changes do not update this
                // entry.
                plateinfo = other.gameObject.GetComponent<CreateItem>().plateInfo;

                // Example: Beam 500 + Bundle 600 = 1100 kg, a light load. Adding a Plate (100) and
                // another Beam brings it to 1700 kg, a heavy load.
                totalWeight = totalWeight + newWeight;
    
                //Count how many plates was picked and record in the variable
                plateQuantity++;

                //Add plate to Plate List
                plateList.Add(plateinfo);

                //Format variable to show in the stock board
                newPlateInfo = "";

                //We iterate all string stored in jthe list separated by line to create the string used to be acessed outside the method
                for (int i = 0; i < plateList.Count; i++)
                {   //Add teh itinerary + add it to the tring outside the iteration
                    // The whole string is rebuilt from the list each time, so it always matches
                    // the list contents.
                    newPlateInfo = newPlateInfo + plateList[i] + "\r\n";
                }
            }


            //The same approach listed abouve for all other variants of items
            if (other.gameObject.tag == "Beam")
            {

                load.Add(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().beamMass;
                beaminfo = other.gameObject.GetComponent<CreateItem>().beamInfo;

                totalWeight = totalWeight + newWeight;

                beamQuantity++;

                beamList.Add(beaminfo);

                newBeamInfo = "";

                for (int i = 0; i < beamList.Count; i++)
                {
                    newBeamInfo = newBeamInfo + beamList[i] + "\r\n";
                }

            }

            if (other.gameObject.tag == "Tube")
            {

                load.Add(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().tubeMass;
                tubeinfo = other.gameObject.GetComponent<CreateItem>().tubeInfo;

                totalWeight = totalWeight + newWeight;

                tubeQuantity++;

                tubeList.Add(tubeinfo);

                newTubeInfo = "";

                for (int i = 0; i < tubeList.Count; i++)
                {
                    newTubeInfo = newTubeInfo + tubeList[i] + "\r\n";
                }

            }

            if (other.gameObject.tag == "BundleOfTubes")
            {
                load.Add(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().bundleMass;
                bundleinfo = other.gameObject.GetComponent<CreateItem>().bundleInfo;

                totalWeight = totalWeight + newWeight;

                bundleQuantity++;

                bundleList.Add(bundleinfo);

                newBundleInfo = "";

                for (int i = 0; i < bundleList.Count; i++)
                {
                    newBundleInfo = newBundleInfo + bundleList[i] + "\r\n";
                }

            }
            

            if (other.gameObject.tag == "Frame")
            {

                load.Add(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().frameMass;
                frameinfo = other.gameObject.GetComponent<CreateItem>().frameInfo;

                totalWeight = totalWeight + newWeight;

                frameQuantity++;

                frameList.Add(frameinfo);

                newFrameInfo = "";

                for (int i = 0; i < frameList.Count; i++)
                {
                    newFrameInfo = newFrameInfo + frameList[i] + "\r\n";
                }

            }

            if (other.gameObject.tag == "Blocks")
            {

                load.Add(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().blocksMass;
                blocksinfo = other.gameObject.GetComponent<CreateItem>().blocksInfo;

                totalWeight = totalWeight + newWeight;

                blocksQuantity++;

                blocksList.Add(blocksinfo);

                newBlocksInfo = "";

                for (int i = 0; i < blocksList.Count; i++)
                {
                    newBlocksInfo = newBlocksInfo + blocksList[i] + "\r\n";
                }

            }

            
        }
        //Call the method that format all textes
        loadInfoText();
    }


    /// <summary>
    /// Only objects counted on entry are reversed here. Other colliders leaving change nothing but
    /// still trigger a text refresh.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {

        //Checks if the item is present in the list
        if (load.Contains(other.gameObject))
        {
            // The item's place among those of its tag in load is its entry's place in that type's list.
            int index = load.FindAll(item => item.tag == other.gameObject.tag).IndexOf(other.gameObject);

            //Cheks if item is plate
            if (other.gameObject.tag == "Plate")
            {
                //Remove the item from the list
                load.Remove(other.gameObject);

                //Pass the weight of the item to this code
                int newWeight = other.gameObject.GetComponent<CreateItem>().plateMass;

                //Remove the weight of the item from the calculation of Totalweight
                totalWeight = totalWeight - newWeight;

                //Remove one item from the quantity being carried 
                plateQuantity--;

                //Whn theere are no more items in the forklift the itinerary list is clear up otherise just clear the last itinerary record
                if (plateQuantity == 0)
                {
                    // At zero the list and its displayed text are cleared together.
                    plateList.Clear();
                    newPlateInfo = "";

                }
                else
                {
                    // Drops the leaving item's entry and rebuilds the text from what is left.
                    plateList.RemoveAt(index);
                    newPlateInfo = string.Join("\r\n", plateList) + "\r\n";
                }
            }

            //Same as above process for all other variants of items
            if (other.gameObject.tag == "Beam")
            {
                load.Remove(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().beamMass;

                totalWeight = totalWeight - newWeight;

                beamQuantity--;

                if (beamQuantity == 0)
                {
                    beamList.Clear();
                    newBeamInfo = "";

                }
                else
                {
                    beamList.RemoveAt(index);
                    newBeamInfo = string.Join("\r\n", beamList) + "\r\n";
                }
            }

            if (other.gameObject.tag == "Tube")
            {
                load.Remove(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().tubeMass;

                totalWeight = totalWeight - newWeight;

                tubeQuantity--;

                if (tubeQuantity == 0)
                {
                    tubeList.Clear();
                    newTubeInfo = "";

                }
                else
                {
                    tubeList.RemoveAt(index);
                    newTubeInfo = string.Join("\r\n", tubeList) + "\r\n";
                }

            }

            if (other.gameObject.tag == "BundleOfTubes")
            {
                load.Remove(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().bundleMass;

                totalWeight = totalWeight - newWeight;

                bundleQuantity--;


                if (bundleQuantity == 0)
                {
                    newBundleInfo = "";
                    bundleList.Clear();
                }
                else
                {
                    bundleList.RemoveAt(index);
                    newBundleInfo = string.Join("\r\n", bundleList) + "\r\n";
                }
            }

            if (other.gameObject.tag == "Frame")
            {
                load.Remove(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().frameMass;

                totalWeight = totalWeight - newWeight;

                frameQuantity--;

                if (frameQuantity == 0)
                {
                    newFrameInfo = "";
                    frameList.Clear();
                }
                else
                {
                    frameList.RemoveAt(index);
                    newFrameInfo = string.Join("\r\n", frameList) + "\r\n";
                }

            }

            if (other.gameObject.tag == "Blocks")
            {
                load.Remove(other.gameObject);

                int newWeight = other.gameObject.GetComponent<CreateItem>().blocksMass;

                totalWeight = totalWeight - newWeight;

                blocksQuantity--;

                if (blocksQuantity == 0)
                {
                    newBlocksInfo = "";
                    blocksList.Clear();
                }
                else
                {
                    blocksList.RemoveAt(index);
                    newBlocksInfo = string.Join("\r\n", blocksList) + "\r\n";
                }
            }

           
        }
        loadInfoText();
    }

    /// <summary>
    /// Bands: 1–1499 kg is white (light), 1500–1999 is yellow (heavy), and 2000 or more is red
    /// (maximum). For example, 2100 kg shows red.
    /// </summary>
    private void WeightCheck()
    {

        //This control the colour of the Text object accord to te total weight
        if(totalWeight == 0)
        {
            // An empty platform blanks the text and leaves the colour as it was.
            weightInfo.text = "";
            weightStatus = "";
        }
        else if (totalWeight <= 1499)
        {
            weightInfo.color = Color.white; //this is common color for light weight
            weightStatus = "Status : Light load";
        }
        else if (totalWeight >= 1500 && totalWeight <= 1999)
        {
            weightInfo.color = Color.yellow; //this is common color for heavy weight
            weightStatus = "Status : Heavy load , the vehicle have a chance of hard to control";
        }
        else if (totalWeight >= 2000)
        {
            weightInfo.color = Color.red; //this is common color when weight is at max
            weightStatus = "Status : Load at maximum weight capacity, the vehicle have a chance to tipping over and cause damage to vehicle";
        }

    }

    private void loadInfoText()
    {
        //the status first, so the text below shows the band of this weight
        WeightCheck();
        //this display the current itinerary and total weight of the load.
        weightInfo.text = "Weight on Platform: " + totalWeight + "\r\n" + weightStatus;
        // Types are listed in a fixed order: beams, tubes, bundles, frames, blocks, plates.
        loadInfo.text = newBeamInfo + newTubeInfo + newBundleInfo + newFrameInfo+ newBlocksInfo + newPlateInfo;

        //call the method for the weight status again: an empty platform blanks the text
        WeightCheck();
    }

}
