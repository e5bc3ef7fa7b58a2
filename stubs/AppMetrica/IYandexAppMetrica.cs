// Stand-in for the AppMetrica Unity plug-in's IYandexAppMetrica (the members the game calls through AppMetrica.Instance).
using System.Collections.Generic;

public interface IYandexAppMetrica
{
    void ReportEvent(string message);

    void ReportEvent(string message, Dictionary<string, object> parameters);

    void ReportRevenue(YandexAppMetricaRevenue revenue);
}
