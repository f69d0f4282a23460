/*
 * Counts totalTime down each frame and shows it as minutes and seconds, coloured by the time left;
 * at zero it stops and sets the static timeRunsOut flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountdownTimer : MonoBehaviour {

    public Text textDisplay;
    public float totalTime = 603;

    public static bool timeRunsOut = false;
    private bool disableTimer = false;

	void Start ()
    {
        // The static flag otherwise keeps its value from an earlier run of the scene.
        timeRunsOut = false;
	}
	
	void Update () {

        if(disableTimer == false)
        {
            totalTime = totalTime - Time.deltaTime;
            UpdateTimer(totalTime);

        }

    }

    public void UpdateTimer(float totalSeconds)
    {
        // The last frame can take the time just below zero; it shows as 00:00.
        totalSeconds = Mathf.Max(totalSeconds, 0);
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);

        // Rounding can give 60 seconds: 119.7 gives 1 minute and 60, shown as 02:00.
        if (seconds == 60)
        {
            seconds = 0;
            minutes = minutes+1;

        }
        textDisplay.text = minutes.ToString("00") + ":" + seconds.ToString("00");

        if (totalTime > 300)
        {
            textDisplay.color = Color.white;
        }else if(totalTime <= 299 && totalTime >= 60)
        {
            textDisplay.color = Color.yellow;
        }else if (totalTime <= 59)
        {
            textDisplay.color = Color.red;
        }

        if(totalTime <=0)
        {
            disableTimer = true;
            timeRunsOut = true;
        }

    }

    /// <summary>
    /// Passing true pauses the countdown; false lets Update resume it.
    /// </summary>
    public void StopTime(bool stop)
    {
        disableTimer= stop;
    }
    
}
