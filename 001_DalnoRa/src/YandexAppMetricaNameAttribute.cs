/*
 * Builds profile update descriptors for the "name" attribute. WithValue sends the given value
 * under the method "withValue", and WithValueReset sends no value under "withValueReset". Both
 * pass a null key.
 */
using UnityEngine;

public class YandexAppMetricaNameAttribute
{
    private const string AttributeName = "name";
    
    public YandexAppMetricaUserProfileUpdate WithValue (string value) {
        return new YandexAppMetricaUserProfileUpdate(
            attributeName: AttributeName,
            methodName: "withValue",
            key: null,
            values: value
        );
    }

    public YandexAppMetricaUserProfileUpdate WithValueReset () {
        return new YandexAppMetricaUserProfileUpdate(
            attributeName: AttributeName,
            methodName: "withValueReset",
            key: null
        );
    }
}
