using UnityEngine;

public class Stopwatch : MonoBehaviour
{
    /// <summary>
    /// Whole seconds are counted while isGameStopped is true, so true means the clock runs.
    /// </summary>
    public static int timer = 0;

    [HideInInspector] static bool isGameStopped;

    [HideInInspector] float accTime;

    bool runningBeforePause;

    void Start()
    {
        isGameStopped = true;
        timer = 0;
    }

    void Update()
    {
        if (isGameStopped == true)
        {
            accTime += Time.deltaTime;

            if (accTime >= 1.0f)
            {
                // The time beyond a full second is kept for the next one.
                accTime -= 1.0f;
                timer++;
            }
        }
    }

    public static void StartS()
    {
        isGameStopped = true;
    }

    public static void StopS()
    {
        isGameStopped = false;
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // The clock goes on after a pause only if it was running before it.
        if (pauseStatus == false)
        {
            if (runningBeforePause)
            {
                StartS();
            }
        }
        else
        {
            runningBeforePause = isGameStopped;
            StopS();
        }
    }
}
