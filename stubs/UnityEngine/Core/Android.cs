// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: answers as a device without the asked-for app or feature.
using System;

// Every call gives a blank object, 0, false or null.

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        static T Blank<T>()
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default(T);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Blank<T>();
        }

        public T Get<T>(string fieldName)
        {
            return Blank<T>();
        }

        public T GetStatic<T>(string fieldName)
        {
            return Blank<T>();
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public static class WWW
    {
        /// Escapes a text for a URL, spaces as '+'.
        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s).Replace("%20", "+");
        }
    }
}
