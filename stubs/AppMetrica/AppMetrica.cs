// Stand-in for the AppMetrica Unity plug-in's AppMetrica (its Instance); events and revenue are kept in Sent and printed.
using System.Collections.Generic;
using StandIns;

public static class AppMetrica
{
    private static readonly IYandexAppMetrica instance = new Recorder();

    // One line per report: "appmetrica: name {key=value, ...}" or "appmetrica: revenue {price=..., currency=...}".
    public static readonly List<string> Sent = new List<string>();

    public static IYandexAppMetrica Instance
    {
        get { return instance; }
    }

    private sealed class Recorder : IYandexAppMetrica
    {
        public void ReportEvent(string message)
        {
            StandInLog.Record(Sent, "appmetrica", message, null);
        }

        public void ReportEvent(string message, Dictionary<string, object> parameters)
        {
            StandInLog.Record(Sent, "appmetrica", message, parameters);
        }

        public void ReportRevenue(YandexAppMetricaRevenue revenue)
        {
            var parameters = new Dictionary<string, object>();
            parameters["price"] = revenue.Price;
            parameters["currency"] = revenue.Currency;
            StandInLog.Record(Sent, "appmetrica", "revenue", parameters);
        }
    }
}
