// Stand-in for the Facebook Unity SDK's Facebook.Unity.FB (LogAppEvent); app events are kept in Sent and printed.
using System.Collections.Generic;
using StandIns;

namespace Facebook.Unity
{
    public static class FB
    {
        // One line per app event: "facebook: name {valueToSum=..., key=value, ...}".
        public static readonly List<string> Sent = new List<string>();

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            var all = new List<KeyValuePair<string, object>>();
            if (valueToSum.HasValue)
            {
                all.Add(new KeyValuePair<string, object>("valueToSum", valueToSum.Value));
            }
            if (parameters != null)
            {
                all.AddRange(parameters);
            }
            StandInLog.Record(Sent, "facebook", logEvent, all);
        }
    }
}
