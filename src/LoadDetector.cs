using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The truck's load trigger, the counterpart of UnloadingArea: keeps the durability percentage of
/// each item loaded, by type. An object stays in load while inside, so it is counted once until it
/// leaves.
/// </summary>
public class LoadDetector : MonoBehaviour
{
    /// <summary>
    /// Objects inside the trigger
    /// </summary>
    public List<GameObject> load;

    public List<float> beamList = new List<float>();
    public List<float> tubeList = new List<float>();
    public List<float> bundleList = new List<float>();
    public List<float> plateList = new List<float>();

    void Start()
    {
        load = new List<GameObject>();
    }

    /// <summary>
    /// The entering object needs a CreateItem component; tags are ItemLoadSystem's.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (load.Contains(other.gameObject))
            return;

        CreateItem item = other.GetComponent<CreateItem>();
        switch (other.gameObject.tag)
        {
            case "Beam":
                Load(other.gameObject, beamList, item.beamMaxDp, item.beamCurrentDP);
                break;
            case "Tube":
                Load(other.gameObject, tubeList, item.tubeMaxDp, item.tubeCurrentDP);
                break;
            case "BundleOfTubes":
                Load(other.gameObject, bundleList, item.bundleMaxDp, item.bundleCurrentDP);
                break;
            case "Plate":
                Load(other.gameObject, plateList, item.plateMaxDp, item.plateCurrentDP);
                break;
        }
    }

    private void Load(GameObject item, List<float> dpList, float maxDp, float currentDp)
    {
        load.Add(item);
        // Integrity as a percentage of max, as UnloadingArea computes it.
        dpList.Add(100 / maxDp * currentDp);
    }

    /// <summary>
    /// Drops the leaving item's own percentage, as UnloadingArea does.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        // The item's place among those of its tag in load is its percentage's place in the list.
        int index = load.FindAll(item => item.tag == other.gameObject.tag).IndexOf(other.gameObject);
        if (!load.Remove(other.gameObject))
            return;

        List<float> dpList = beamList;
        if (other.gameObject.tag == "Tube")
            dpList = tubeList;
        else if (other.gameObject.tag == "BundleOfTubes")
            dpList = bundleList;
        else if (other.gameObject.tag == "Plate")
            dpList = plateList;
        dpList.RemoveAt(index);
    }
}
