using UnityEngine;
using System.Collections;

namespace DalnoRa.Core
{
    public class FbLike : MonoBehaviour
    {
        public static FbLike instance;

        private void Awake()
        {
            instance = this;
        }

        public void FBopen()
        {
            // Either the full or the lite app package counts as having Facebook installed.
            if (checkPackageAppIsPresent("com.facebook.katana") || checkPackageAppIsPresent("com.facebook.lite"))
            {
                Application.OpenURL("fb://page/0000000000000000");
            }
            else
            {
                Application.OpenURL("https://www.facebook.com/0000000000000000");
            }
        }

        public bool checkPackageAppIsPresent(string package)
        {
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");
            // Flag 0 asks for the plain package list; the loop walks that Java list through size
            // and get, disposing each entry after reading its name.
            AndroidJavaObject appList = pm.Call<AndroidJavaObject>("getInstalledPackages", (int)0);
            int num = appList.Call<int>("size");
            for (int i = 0; i < num; i++)
            {
                AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
                string packageNew = appInfo.Get<string>("packageName");
                appInfo.Dispose();

                if (packageNew.CompareTo(package) == 0)
                {
                    return true;
                }
            }
            return false;
        }


        private bool leftApp = false;

        IEnumerator OpenFacebookPageIos()
        {
            Application.OpenURL("fb://profile/0000000000000000");
            yield return new WaitForSeconds(1f);

            if (leftApp)
            {
                leftApp = false;
            }
            else
            {
                Application.OpenURL("https://www.facebook.com/0000000000000000");
            }
        }

        public void OnApplicationPause(bool pauseStatus)
        {
            leftApp = true;
        }
    }
}
