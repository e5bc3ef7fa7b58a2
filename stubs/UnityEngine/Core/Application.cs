// Stand-in for Unity's UnityEngine.Application, Screen and SystemInfo (headless engine stand-in).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android = 11,
        IPhonePlayer = 8
    }

    public static class Application
    {
        internal static bool quitRequested;

        /// The folder named by DALNORA_DATA, default data/ beside the program.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("DALNORA_DATA");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(AppContext.BaseDirectory, "data");
                path = Path.GetFullPath(path);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// From DALNORA_LANGUAGE (a SystemLanguage name), default English.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string name = Environment.GetEnvironmentVariable("DALNORA_LANGUAGE");
                return Enum.TryParse(name, true, out SystemLanguage lang) ? lang : SystemLanguage.English;
            }
        }

        /// From DALNORA_DEBUG ("1"), default a release build.
        public static bool isDebugBuild
        {
            get { return Environment.GetEnvironmentVariable("DALNORA_DEBUG") == "1"; }
        }

        // The game is a phone game: the host plays the Android player.
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static int targetFrameRate { get; set; }

        public static string identifier
        {
            get { return "com.example.tilesballs"; }
        }

        public static bool isQuitting
        {
            get { return quitRequested; }
        }

        /// <summary>
        /// Only logs the address, where Unity would hand it to the device to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("open url: " + url);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            quitRequested = true;
            Debug.Log("application quit");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here, unlike Unity, where Screen.width and Screen.height are read-only; both
        /// start at fixed defaults.
        /// </summary>
        public static int width { get; set; } = 1125;
        public static int height { get; set; } = 2436;
    }

    public static class SystemInfo
    {
        public static int processorFrequency
        {
            // A fixed value, where Unity reports the device's processor frequency.
            get { return 2000; }
        }

        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        public static int graphicsMemorySize
        {
            get { return 0; }
        }

        public static string graphicsDeviceName
        {
            get { return "headless"; }
        }
    }
}
