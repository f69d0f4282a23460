/*
 * Copies each level's total score from ObjectiveCheck's static fields once, when the object
 * starts.
 */
using UnityEngine;

public class HighScore : MonoBehaviour
{
    int newHighScoreLvl1;
    int newHighScoreLvl2;
    int newHighScoreLvl3;
    void Start()
    {
        newHighScoreLvl1 = ObjectiveCheck.level1TotalScore;
        newHighScoreLvl2 = ObjectiveCheck.level2TotalScore;
        newHighScoreLvl3 = ObjectiveCheck.level3TotalScore;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
