using UnityEngine;

public class Stopwatch : MonoBehaviour
{
    /// <summary>
    /// Whole seconds are counted while isGameStopped is true, so true means the clock runs.
    /// </summary>
    public static int timer = 0;

    [HideInInspector] static bool isGameStopped;

    [HideInInspector] float accTime;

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
                // The counter is reset rather than reduced by one, so any time beyond a full
                // second is dropped.
                accTime = 0f;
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
        if (pauseStatus == false)
        {
            StartS();
        }
        else
        {
            StopS();
        }
    }
}
