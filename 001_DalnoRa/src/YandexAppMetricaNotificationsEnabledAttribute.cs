/// <summary>
/// Notification settings status. True if enabled, otherwise false.
/// </summary>
public class YandexAppMetricaNotificationsEnabledAttribute
{
    /// <summary>
    /// This profile key is shared by both updates below.
    /// </summary>
    private const string AttributeName = "notificationsEnabled";


    /// <summary>
    /// Set boolean value
    /// </summary>
    public YandexAppMetricaUserProfileUpdate WithValue(bool value)
    {
        // The "withValue" string names the update kind and is passed along with the value.
        return new YandexAppMetricaUserProfileUpdate(AttributeName, "withValue", null, value);
    }


    /// <summary>
    /// Reset attribute value.
    /// If you use this method then attribute will not be saved on the server after the end of session.
    /// If you need permanent attribute then create object with method <see cref="WithValue(bool)"/>.
    /// </summary>
    public YandexAppMetricaUserProfileUpdate WithValueReset()
    {
        // The reset update carries no value argument.
        return new YandexAppMetricaUserProfileUpdate(AttributeName, "withValueReset", null);
    }
}
