/*
 * A component holding two public static flags and two private fields only.
 */
using UnityEngine;

public class CheckExitFraud : MonoBehaviour
{
    public static bool isAdvView = false;
    public static bool isEndGamePopup = false;

    private int pause = 0;
    private bool checkExitFraud = false;
}
