// Stand-in for the AppMetrica Unity plug-in's value types named by the game (config, coordinates, revenue, device-id error).
public struct YandexAppMetricaConfig
{
    // Named only as the type of SetLocation's argument.
    public struct Coordinates
    {
    }
}

public struct YandexAppMetricaRevenue
{
    public double Price { get; private set; }
    public string Currency { get; private set; }

    public YandexAppMetricaRevenue(double price, string currency)
    {
        Price = price;
        Currency = currency;
    }
}

// Named only as the type of RequestAppMetricaDeviceID's callback argument.
public enum YandexAppMetricaRequestDeviceIDError
{
}
