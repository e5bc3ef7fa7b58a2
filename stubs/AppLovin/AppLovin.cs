// Stand-in for the AppLovin Unity plug-in's AppLovin (TrackEvent); events are kept in Sent and printed.
using System.Collections.Generic;
using StandIns;

public static class AppLovin
{
    // One line per event: "applovin: name {key=value, ...}".
    public static readonly List<string> Sent = new List<string>();

    public static void TrackEvent(string eventName, Dictionary<string, string> parameters)
    {
        var all = new List<KeyValuePair<string, object>>();
        if (parameters != null)
        {
            foreach (var pair in parameters)
            {
                all.Add(new KeyValuePair<string, object>(pair.Key, pair.Value));
            }
        }
        StandInLog.Record(Sent, "applovin", eventName, all);
    }
}
