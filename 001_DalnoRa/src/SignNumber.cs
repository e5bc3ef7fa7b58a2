/*
 * Returns 1, -1 or 0 by the sign of number; NaN gives 0.
 */
using UnityEngine;

public class SignNumber
{
    public static int Sign(float number)
    {
        if (number > 0)
        {
            return 1;
        }
        else if (number < 0)
        {
            return -1;
        }

        return 0;
    }
}
