/// <summary>
/// Carries one profile update: an attribute name, a method name, a key and the argument values
/// given as params, all set once by the constructor.
/// </summary>
public struct YandexAppMetricaUserProfileUpdate
{
    public string AttributeName { get; private set; }
    public string MethodName { get; private set; }
    public string Key { get; private set; }
    public object[] Values { get; private set; }

    public YandexAppMetricaUserProfileUpdate(string attributeName, string methodName, string key, params object[] values)
    {
        AttributeName = attributeName;
        MethodName = methodName;
        Key = key;
        Values = values;
    }
}
