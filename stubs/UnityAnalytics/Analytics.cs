// Stand-in for Unity Analytics' UnityEngine.Analytics.Analytics (Transaction, CustomEvent); events are kept in Sent and printed.
using System.Collections.Generic;
using StandIns;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        // Every Unity Analytics event (AnalyticsEvent's too), one line each: "analytics: name {key=value, ...}".
        public static readonly List<string> Sent = new List<string>();

        public static AnalyticsResult Transaction(string productId, decimal amount, string currency)
        {
            var parameters = new Dictionary<string, object>();
            parameters["productId"] = productId;
            parameters["amount"] = amount;
            parameters["currency"] = currency;
            StandInLog.Record(Sent, "analytics", "transaction", parameters);
            return AnalyticsResult.Ok;
        }

        public static AnalyticsResult CustomEvent(string customEventName)
        {
            return CustomEvent(customEventName, null);
        }

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            StandInLog.Record(Sent, "analytics", customEventName, eventData);
            return AnalyticsResult.Ok;
        }
    }
}
