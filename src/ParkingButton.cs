using UnityEngine;

/// <summary>
/// Lets the P key trigger the same step as the on-screen park button.
/// </summary>
public class ParkingButton : MonoBehaviour
{
    public QuestTextLog questLog;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
            ParkedHere();
        }
    }

    /// <summary>
    /// Each call advances the quest by exactly one stage, with no guard, so repeated presses skip
    /// stages.
    /// </summary>
    public void ParkedHere()
    {
        questLog.questNum++;
    }
}
