// Stand-in for the NatRenderU/NatCorder video recorder that the game scene starts (headless: nothing is recorded).
using UnityEngine;

public class Recorder : MonoBehaviour
{
    public void StartRecording()
    {
    }
}
