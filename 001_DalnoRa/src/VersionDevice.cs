/*
 * Reads the Android SDK_INT through AndroidJavaClass on first use and caches it. Zero marks it
 * unread, so later Version calls skip the Java call.
 */
using UnityEngine;

public class VersionDevice
{
    private static int version;

    public static int Version()
    {
        if (version != 0)
        {
            return version;
        }

        version = GetSDKLevel();

        return version;
    }

    private static int GetSDKLevel()
    {
        using (AndroidJavaClass buildClass = new AndroidJavaClass("android.os.Build$VERSION"))
        {
            version = buildClass.GetStatic<int>("SDK_INT");

            return version;
        }
    }
}
