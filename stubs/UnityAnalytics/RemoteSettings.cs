// Stand-in for Unity's UnityEngine.RemoteSettings; the settings come from the local file Resources/remote_settings.json (a flat object of key -> int).
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        private static Dictionary<string, int> values;

        // There is no server to fetch from and the local settings never change, so the one fetch is
        // complete at once: each handler is called as it subscribes (wasUpdatedFromServer false,
        // settingsChanged false, serverResponse 0) and never again, so nothing needs keeping.
        public static event Action<bool, bool, int> Completed
        {
            add
            {
                if (value != null)
                {
                    value(false, false, 0);
                }
            }
            remove
            {
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : defaultValue;
        }

        private static Dictionary<string, int> Values()
        {
            if (values != null)
            {
                return values;
            }
            var loaded = new Dictionary<string, int>();
            var asset = Resources.Load<TextAsset>("remote_settings");
            if (asset != null && !string.IsNullOrWhiteSpace(asset.text))
            {
                foreach (var property in JObject.Parse(asset.text).Properties())
                {
                    if (property.Value.Type == JTokenType.Integer)
                    {
                        loaded[property.Name] = property.Value.Value<int>();
                    }
                }
            }
            values = loaded;
            return values;
        }
    }
}
