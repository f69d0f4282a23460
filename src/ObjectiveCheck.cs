/*
 * Builds the end-of-level results text for whichever level flag is set, and recomputes it on every
 * frame from live durability readings. Start picks three item names for the level. Update then
 * reads per-item durability percentages from a LoadDetector (levels 1 and 3) or from three
 * UnloadingArea objects (level 2), plus the seconds left on the CountdownTimer. Each level rounds
 * these values, turns the average durability into a banded bonus and the remaining time into a
 * time bonus, and writes the sum to a static total and to the Text on this GameObject. Every
 * indexed list must already hold enough entries before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveCheck : MonoBehaviour
{
    /// <summary>
    /// Start applies the flags in order 1, 2, 3, so if several are set the last one's names are
    /// kept. Update writes the text once per set flag in the same order, so the last block's text
    /// is what remains.
    /// </summary>
    public bool level1, level2, level3;

    /// <summary>
    /// Separator line printed above the total score.
    /// </summary>
    string underscore = "_______________________________";

    string item1name, item2name, item3name;
    /// <summary>
    /// One line per scored item; item5 to item8 are filled only for level 3.
    /// </summary>
    string item1, item2, item3, item4, item5, item6, item7, item8;

    /// <summary>
    /// Durability source for levels 1 and 3, read through its beamList, tubeList, bundleList and
    /// plateList.
    /// </summary>
    public LoadDetector load;
    public CountdownTimer cdTime;
    /// <summary>
    /// Level 2 reads one list from each of these areas: frameList from frameDP, blocksList from
    /// blocksDP and plateList from plateDP.
    /// </summary>
    public UnloadingArea frameDP;
    public UnloadingArea blocksDP;
    public UnloadingArea plateDP;

    int levelScore;
    /// <summary>
    /// Static, so the last computed total for each level can be read through the class without this
    /// instance. Each total is overwritten on every frame while its level flag is set.
    /// </summary>
    public static int level1TotalScore, level2TotalScore, level3TotalScore;
    int timeBonusScore, DPBonusScore, DPTotalScore;

    public Text _text;

    void Start()
    {
        // Replaces any Text assigned in the Inspector with the one on this GameObject, so a Text
        // component must sit on the same object.
        _text = GetComponent<Text>();

        if(level1)
        {
            item1name = "Beam";
            item2name = "Tube";
            item3name = "Bundle of Tubes";
        }

        if (level2)
        {
            item1name = "Frame";
            item2name = "Blocks";
            item3name = "Plate";
        }

        if (level3)
        {
            item1name = "Plate";
            item2name = "Beam";
            item3name = "Bundle";
        }
    }

    void Update()
    {
        // Level 1 needs at least two beam entries and one tube and one bundle entry in the
        // LoadDetector, or the indexing throws.
        if (level1)
        {
            // Mathf.RoundToInt rounds to the nearest whole number and sends halves to the even
            // neighbour, so 84.5 becomes 84 and 85.5 becomes 86.
            int beam1DP = Mathf.RoundToInt(load.beamList[0]);
            int beam2DP = Mathf.RoundToInt(load.beamList[1]);
            int tubeDP = Mathf.RoundToInt(load.tubeList[0]);
            int bundleDP = Mathf.RoundToInt(load.bundleList[0]);
            // Read again on every frame, so the time bonus and total follow the timer's current
            // value for as long as this component updates.
            int timeLeft = Mathf.RoundToInt(cdTime.totalTime);

            item1 = "Item No.1: " + item1name + " DP:   " + beam1DP + "%";
            item2 = "Item No.2: " + item1name + " DP:   " + beam2DP + "%";
            item3 = "Item No.3: " + item2name + " DP:   " + tubeDP + "%";
            item4 = "Item No.4: " + item3name + " DP:   " + bundleDP + "%";

            // Time bonus: 300 seconds or more earns ten points per second, anything less earns
            // five. For example, 320 seconds left gives 3200, and 299 left gives 1495.
            if (timeLeft >= 300)
            {
                timeBonusScore = timeLeft * 10;
                Debug.Log(timeLeft + " Seconds : Time Bonus Score X10");
            }
            else
            {
                timeBonusScore = timeLeft * 5;
                Debug.Log(timeLeft + " Seconds : Time Bonus Score X5");
            }

            // Integer division truncates the average: 83 + 84 + 84 + 84 = 335, and 335 / 4 = 83,
            // not 84.
            DPTotalScore = (beam1DP + beam2DP + tubeDP + bundleDP) / 4;

            // Bands: 95–100 earns ×10, 80–94 earns ×9 and 50–79 earns ×8. Anything else, including
            // averages under 50 or over 100, falls through to ×5. An average of 85 gives 765.
            if (DPTotalScore <= 100 && DPTotalScore >= 95)
            {
                DPBonusScore = DPTotalScore * 10;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X10");
            }    
            else if (DPTotalScore <= 94 && DPTotalScore >= 80)
            {
                DPBonusScore = DPTotalScore * 9;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X9");
            }
            else if (DPTotalScore >= 50 && DPTotalScore <= 79)
            {
                DPBonusScore = DPTotalScore * 8;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X8");
            }
            else
            {
                DPBonusScore = DPTotalScore * 5;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X5");
            }

            // The raw durabilities and the seconds left are added on top of both bonuses. With
            // durabilities 90, 80, 100, 70 and 320 seconds left: 340 + 320 + 765 + 3200 = 4625.
            levelScore = beam1DP + beam2DP + tubeDP + bundleDP + timeLeft + DPBonusScore + timeBonusScore;
            level1TotalScore = levelScore;
            // The whole string is rebuilt every frame, with \r\n breaking the UI text into lines.
            _text.text = "LEVEL 1 COMPLETE ! \r\n\r\n" + item1 + "\r\n" + item2 + "\r\n" + item3 + "\r\n" + item4 + "\r\nTOTAL DURABILTY BONUS SCORE:     " + DPBonusScore + "\r\nREMAINING TIME BONUS SCORE:    " + timeBonusScore + "\r\n" + underscore + "\r\nTOTAL SCORE:   " + level1TotalScore;
        }

        if(level2)
        {
            // Same scoring as level 1, but durability comes from the three unloading areas; each
            // of their lists needs the entries indexed here.
            int frame1DP = Mathf.RoundToInt(frameDP.frameList[0]);
            int frame2DP = Mathf.RoundToInt(frameDP.frameList[1]);
            int blocksDPF = Mathf.RoundToInt(blocksDP.blocksList[0]);
            int plateDPF = Mathf.RoundToInt(plateDP.plateList[0]);
            int timeLeft = Mathf.RoundToInt(cdTime.totalTime);

            item1 = "Item No.1: " + item1name + " DP:   " + frame1DP + "%";
            item2 = "Item No.2: " + item1name + " DP:   " + frame2DP + "%";
            item3 = "Item No.3: " + item2name + " DP:   " + blocksDPF + "%";
            item4 = "Item No.4: " + item3name + " DP:   " + plateDPF + "%";

            if (timeLeft >= 300)
            {
                timeBonusScore = timeLeft * 10;
                Debug.Log(timeLeft + " Seconds : Time Bonus Score X10");
            }
            else
            {
                timeBonusScore = timeLeft * 5;
                Debug.Log(timeLeft + " Seconds : Time Bonus Score X5");
            }

            // Same truncating average and the same bands as level 1, applied to the frame, blocks
            // and plate readings.
            DPTotalScore = (frame1DP + frame2DP + blocksDPF + plateDPF) / 4;

            if (DPTotalScore <= 100 && DPTotalScore >= 95)
            {
                DPBonusScore = DPTotalScore * 10;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X10");
            }
            else if (DPTotalScore <= 94 && DPTotalScore >= 80)
            {
                DPBonusScore = DPTotalScore * 9;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X9");
            }
            else if (DPTotalScore >= 50 && DPTotalScore <= 79)
            {
                DPBonusScore = DPTotalScore * 8;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X8");
            }
            else
            {
                DPBonusScore = DPTotalScore * 5;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X5");
            }

            levelScore = frame1DP + frame2DP + blocksDPF + plateDPF + timeLeft + DPBonusScore + timeBonusScore;
            level2TotalScore = levelScore;
            _text.text = "LEVEL 2 COMPLETE ! \r\n\r\n" + item1 + "\r\n" + item2 + "\r\n" + item3 + "\r\n" + item4 + "\r\nTOTAL DURABILTY BONUS SCORE:     " + DPBonusScore + "\r\nREMAINING TIME BONUS SCORE:    " + timeBonusScore + "\r\n" + underscore + "\r\nTOTAL SCORE:   " + level2TotalScore;
        }
        
        if(level3)
        {
            // Level 3 scores eight items from the LoadDetector: four plates, two beams and two
            // bundles, so those lists need at least four, two and two entries.
            int plate1DP = Mathf.RoundToInt(load.plateList[0]);
            int plate2DP = Mathf.RoundToInt(load.plateList[1]);
            int plate3DP = Mathf.RoundToInt(load.plateList[2]);
            int plate4DP = Mathf.RoundToInt(load.plateList[3]);
            int beam1DP = Mathf.RoundToInt(load.beamList[0]);
            int beam2DP = Mathf.RoundToInt(load.beamList[1]);
            int bundle1DP = Mathf.RoundToInt(load.bundleList[0]);
            int bundle2DP = Mathf.RoundToInt(load.bundleList[1]);
            int timeLeft = Mathf.RoundToInt(cdTime.totalTime);

            // item1name is used for all four plate lines, item2name for both beams and item3name
            // for both bundles.
            item1 = "Item No.1: " + item1name + " DP:   " + plate1DP + "%";
            item2 = "Item No.2: " + item1name + " DP:   " + plate2DP + "%";
            item3 = "Item No.3: " + item1name + " DP:   " + plate3DP + "%";
            item4 = "Item No.4: " + item1name + " DP:   " + plate4DP + "%";
            item5 = "Item No.5: " + item2name + " DP:   " + beam1DP + "%";
            item6 = "Item No.6: " + item2name + " DP:   " + beam2DP + "%";
            item7 = "Item No.7: " + item3name + " DP:   " + bundle1DP + "%";
            item8 = "Item No.8: " + item3name + " DP:   " + bundle2DP + "%";

            // Level 3 needs 450 seconds rather than 300 for the ×10 time bonus; for example, 449
            // seconds left gives 2245.
            if (timeLeft >= 450)
            {
                timeBonusScore = timeLeft * 10;
                Debug.Log(timeLeft + " Seconds : Time Bonus Score X10");
            }
            else
            {
                timeBonusScore = timeLeft * 5;
                Debug.Log(timeLeft + " Seconds : Time Bonus Score X5");
            }

            // Averaged over eight items, so a sum of 760 gives 95, the lowest average in the ×10
            // band, while 759 truncates to 94 and drops to ×9.
            DPTotalScore = (bundle1DP + bundle2DP + beam1DP + beam2DP + plate1DP + plate2DP + plate3DP + plate4DP) / 8;

            if (DPTotalScore <= 100 && DPTotalScore >= 95)
            {
                DPBonusScore = DPTotalScore * 10;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X10");
            }
            else if (DPTotalScore <= 94 && DPTotalScore >= 80)
            {
                DPBonusScore = DPTotalScore * 9;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X9");
            }   
            else if (DPTotalScore >= 50 && DPTotalScore <= 79)
            {
                DPBonusScore = DPTotalScore * 8;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X8");
            }
            else
            {
                DPBonusScore = DPTotalScore * 5;
                Debug.Log(DPTotalScore + " Total DP : DP Bonus Score X5");
            }

            levelScore = bundle1DP + bundle2DP + beam1DP + beam2DP + plate1DP + plate2DP + plate3DP + plate4DP + timeLeft + DPBonusScore + timeBonusScore;
            level3TotalScore = levelScore;
            // Eight item lines, then the same bonus and total lines as the other levels.
            _text.text = "LEVEL 3 COMPLETE ! \r\n\r\n" + item1 + "\r\n" + item2 + "\r\n" + item3 + "\r\n" + item4 + "\r\n" + item5 + "\r\n" + item6 +
                "\r\n" + item7 + "\r\n" + item8 + "\r\nTOTAL DURABILTY BONUS SCORE:     " + DPBonusScore + "\r\nREMAINING TIME BONUS SCORE:    " + timeBonusScore + "\r\n" + underscore + "\r\nTOTAL SCORE:   " + level3TotalScore;
        }
     }
}
