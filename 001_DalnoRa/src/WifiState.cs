using UnityEngine;

public class WiFiState : MonoBehaviour
{

    /// <summary>
    /// Valor do wifi ligado ou desligado.
    /// </summary>
    public static bool State()
    {
        // Always uses the Android path, which relies on the Android Java bridge.
        return Android();
    }

    /// <summary>
    /// Valor do wifi, para Android.
    /// </summary>
    private static bool Android()
    {
        // utilitário para acessar métodos do tipo 'set'
        using (var activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // Any failure, such as a missing service, is logged in debug builds and reported as
            // Wi-Fi off.
            try
            {
                // gerenciamento de rede (manageed network)
                using (var mng = activity.Call<AndroidJavaObject>("getSystemService", "wifi"))
                {
                    // valor do wifi (ligado ou desligado)
                    return mng.Call<bool>("isWifiEnabled");
                }
            }
            catch (System.Exception)
            {
                if (Debug.isDebugBuild) Debug.Log("Не получилось узнать статус wifi");
            }
        }

        // algo deu errado
        return false;
    }
}
