using UnityEngine;

/// <summary>
/// Stats for one pallet item. The boolean switches choose which item type this object is, and only
/// that type's fields get real values.
/// </summary>
public class CreateItem : MonoBehaviour
{
    //Boolean used as a switch
    public bool beam, plate, frame, paletteOfBlocks, tube, bundleOfTubes;

    //Item Names
    public string beamName, plateName, tubeName,  blocksName, bundleName, frameName;

    //Durability of each item
    public float beamMaxDp, beamCurrentDP, plateMaxDp, plateCurrentDP, tubeMaxDp, tubeCurrentDP, blocksMaxDp, blocksCurrentDP, bundleMaxDp, bundleCurrentDP, frameMaxDp, frameCurrentDP;

    //How much each item weight
    public int beamMass, plateMass, tubeMass, blocksMass, bundleMass, frameMass;

    //Information for stock boards
    public string beamInfo, plateInfo, bundleInfo, tubeInfo, frameInfo, blocksInfo;

    private int impactCounter;
    /// <summary>
    /// Static, so it is shared by every item: one damaged item sets it for all, and any item's
    /// Start clears it for all.
    /// </summary>
    public static bool itemHasBeenDamaged;

    void Start()
    {
        //Method used to create an items
        createItemStats();
        itemHasBeenDamaged = false;
    }

    /// <summary>
    /// Every block copies stats whether or not its switch is on. An unselected type keeps ItemClass
    /// defaults: a null name, zero durability and zero mass.
    /// </summary>
    public void createItemStats()
    {
        //Instantiations of all items and it's stats
        ItemClass beamObject = new ItemClass();
        ItemClass plateObject = new ItemClass();
        ItemClass frameObject = new ItemClass();
        ItemClass tubeObject = new ItemClass();
        ItemClass paletteOfBlocksObject = new ItemClass();
        ItemClass bundleOfTubesObject = new ItemClass();

        //Checks if the boolean switch on for example when beam is true and the method is called, parameters are set and stored in the variables
        if (beam == true)
        {
            // Beam: 100 DP, 500 kg. The mass is what ItemLoadSystem adds to the platform weight.
            beamObject.itemStats("Beam", 100, 500);
        }
        beamName = beamObject.ItemName;
        beamMaxDp = beamObject.Durability;
        beamMass = beamObject.Weight;
        // Current durability always starts full.
        beamCurrentDP = beamMaxDp;

        if (plate == true)
        {
            plateObject.itemStats("Plate", 50, 100);
        }
        plateName = plateObject.ItemName;
        plateMaxDp = plateObject.Durability;
        plateMass = plateObject.Weight;
        plateCurrentDP = plateMaxDp;

        if (frame == true)
        {
            frameObject.itemStats("Frame", 30, 50);
        }
        frameName = frameObject.ItemName;
        frameMaxDp = frameObject.Durability;
        frameMass = frameObject.Weight;
        frameCurrentDP = frameMaxDp;

        if (tube == true)
        {
            tubeObject.itemStats("Tube", 20, 30);
        }
        tubeName = tubeObject.ItemName;
        tubeMaxDp = tubeObject.Durability;
        tubeMass = tubeObject.Weight;
        tubeCurrentDP = tubeMaxDp;

        if (paletteOfBlocks == true)
        {
            paletteOfBlocksObject.itemStats("Blocks", 10, 200);
        }
        blocksName = paletteOfBlocksObject.ItemName;
        blocksMaxDp = paletteOfBlocksObject.Durability;
        blocksMass = paletteOfBlocksObject.Weight;
        blocksCurrentDP = blocksMaxDp;

        if (bundleOfTubes == true)
        {
            // Bundle of Tubes: 80 DP, 600 kg, the heaviest item. Two bundles (1200 kg) still count
            // as a light load.
            bundleOfTubesObject.itemStats("Bundle of Tubes", 80, 600);
        }
        bundleName = bundleOfTubesObject.ItemName;
        bundleMaxDp = bundleOfTubesObject.Durability;
        bundleMass = bundleOfTubesObject.Weight;
        bundleCurrentDP = bundleMaxDp;
    }
    

    /// <summary>
    /// Rebuilds the stock-board strings when the item enters the fork platform trigger, so they
    /// hold durability as it stands at that moment.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //This method and the one bellow was used to create a stock board that chnge text according the the item present in each platform
        if (other.gameObject.tag == "ForkPlatform")
        {
            ItemInfo();
        }
    }

    /// <summary>
    /// Damage equals impact speed. A 5.5 m/s hit removes 5.5 DP, so a Beam at 100 DP goes to 0 or
    /// below on the 19th such hit. Hits of 3 m/s or less cost nothing.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        /* This method lose durability(DP) after an impact (taking into consideration the velocity of the impact)
         * A counter was used so the item doesn't lose only 1 DP since a contact event with another object generate multiple collisions detection
         * Only impacts with more than 3m/s were considered
         */
        if (collision.relativeVelocity.magnitude > 3)
        {      
            // Every selected type's block below resets the counter to zero, so with a switch set
            // the counter only ever goes from 0 to 1. With no switch set it keeps rising and later
            // impacts change nothing.
            impactCounter++;

            //minor than 2 and not 1 to set the control for item destoy once everything is done
            if (impactCounter < 2)
            {
                if (beam == true)
                {
                    //collision.relativeVelocity.magnitude-> impact velocity
                    float damage = collision.relativeVelocity.magnitude;
                    //Diminushes the durability of the beam according to the velocity of the impact
                    beamCurrentDP = beamCurrentDP - damage;
                    //Used to just keep two decimal places
                    beamCurrentDP = Mathf.Round(beamCurrentDP * 100f) / 100f;
                    Debug.Log("Beam Durability dropped to : " + beamCurrentDP + " Damage Caused : " + damage);

                    //Once the item reaches <= 0 there is chance for it to be damage, This chance is managed in the method ItemDamage()
                    if(beamCurrentDP <= 0)
                    {
                        // Durability is not clamped, so every later hard hit below zero calls this
                        // again.
                        ItemDamage();
                    }
                    impactCounter = 0;
                }
                if (plate == true)
                {
                    float damage = collision.relativeVelocity.magnitude;
                    //Diminushes the durability of the plate according to the velocity of the impact
                    plateCurrentDP = plateCurrentDP - damage;
                    //Used to just keep two decimal places
                    plateCurrentDP = Mathf.Round(plateCurrentDP * 100f) / 100f;
                    Debug.Log("Plate Durability dropped to : " + plateCurrentDP + " Damage Caused : " + damage);

                    //Once the item reaches <= 0 there is chance for it to be damage, This chance is managed in the method ItemDamage()
                    if (plateCurrentDP<=0)
                    {
                        ItemDamage();
                    }
                    impactCounter = 0;
                }
                if (tube == true)
                {
                    float damage = collision.relativeVelocity.magnitude;
                    //Diminushes the durability of the tube according to the velocity of the impact
                    tubeCurrentDP = tubeCurrentDP - damage;
                    //Used to just keep two decimal places
                    tubeCurrentDP = Mathf.Round(tubeCurrentDP * 100f) / 100f;
                    Debug.Log("Tube Durability dropped to : " + tubeCurrentDP + " Damage Caused : " + damage);

                    //Once the item reaches <= 0 there is chance for it to be damage, This chance is managed in the method ItemDamage()
                    if (tubeCurrentDP <= 0)
                    {
                        ItemDamage();
                    }
                    impactCounter = 0;
                }
                if (paletteOfBlocks == true)
                {
                    float damage = collision.relativeVelocity.magnitude;
                    //Diminushes the durability of the palette of blocks according to the velocity of the impact
                    blocksCurrentDP = blocksCurrentDP - damage;
                    //Used to just keep two decimal places
                    blocksCurrentDP = Mathf.Round(blocksCurrentDP * 100f) / 100f;
                    Debug.Log("Blocks Durability dropped to : " + blocksCurrentDP + " Damage Caused : " + damage);

                    //Once the item reaches <= 0 there is chance for it to be damage, This chance is managed in the method ItemDamage()
                    if (blocksCurrentDP <= 0)
                    {
                        ItemDamage();
                    }
                    impactCounter = 0;
                }
                if (frame == true)
                {
                    float damage = collision.relativeVelocity.magnitude;
                    //Diminushes the durability of the frame according to the velocity of the impact
                    frameCurrentDP = frameCurrentDP - damage;
                    //Used to just keep two decimal places
                    frameCurrentDP = Mathf.Round(frameCurrentDP * 100f) / 100f;
                    Debug.Log("Frame Durability dropped to : " + frameCurrentDP + " Damage Caused : " + damage);

                    //Once the item reaches <= 0 there is chance for it to be damage, This chance is managed in the method ItemDamage()
                    if (frameCurrentDP <= 0)
                    {
                        ItemDamage();
                    }
                    impactCounter = 0;
                }
                if (bundleOfTubes == true)
                {
                    float damage = collision.relativeVelocity.magnitude;
                    //Diminushes the durability of the bundle according to the velocity of the impact
                    bundleCurrentDP = bundleCurrentDP - damage;
                    //Used to just keep two decimal places
                    bundleCurrentDP = Mathf.Round(bundleCurrentDP * 100f) / 100f;
                    Debug.Log("Bundle of Tubes Durability dropped to : " + bundleCurrentDP + " Damage Caused : " + damage);

                    //Once the item reaches <= 0 there is chance for it to be damage, This chance is managed in the method ItemDamage()
                    if (bundleCurrentDP <= 0)
                    {
                        ItemDamage();
                    }
                    impactCounter = 0;
                }
            }
        }
    }


    /// <summary>
    /// Only sets the shared flag. Nothing here destroys or disables the item.
    /// </summary>
    private void ItemDamage()
    {
        {
            Debug.Log("The item durability dropped to 0 therefore the item has been damaged");
            itemHasBeenDamaged = true;
        }
    }

    /// <summary>
    /// ItemLoadSystem copies these strings at pickup, so they must be built on platform entry for
    /// the board to show real values.
    /// </summary>
    private void ItemInfo()
    {
        //Just fortamt text variables to load in the stock boards
        beamInfo = "Item: " + beamName + " Weight: " + beamMass + "kg" + " DP: " + beamCurrentDP+ "/"+ beamMaxDp;
        plateInfo = "Item: " + plateName + " Weight: " + plateMass + "kg" + " DP: " + plateCurrentDP+ "/"+ plateMaxDp;
        tubeInfo = "Item: " + tubeName + " Weight: " + tubeMass + "kg" + " DP: " + tubeCurrentDP+ "/"+ tubeMaxDp;
        frameInfo = "Item: " + frameName + " Weight: " + frameMass + "kg" + " DP: " + frameCurrentDP+ "/"+ frameMaxDp;
        blocksInfo = "Item: " + blocksName + " Weight: " + blocksMass + "kg" + " DP: " + blocksCurrentDP+ "/"+ blocksMaxDp;
        bundleInfo = "Item: " + bundleName + " Weight: " + bundleMass + "kg" + " DP: " + bundleCurrentDP+ "/"+ bundleMaxDp;
    }
}
