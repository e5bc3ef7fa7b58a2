using System.Collections.Generic;
using UnityEngine;

/**
 * Use this class to report user profile updates
 */
public class YandexAppMetricaUserProfile
{
    private readonly List<YandexAppMetricaUserProfileUpdate> Updates = new List<YandexAppMetricaUserProfileUpdate>();

    /**
     * Returns list of updates added to update
     */
    public List<YandexAppMetricaUserProfileUpdate> GetUserProfileUpdates()
    {
        // Returns a copy, so callers cannot change the internal list. The update objects
        // themselves are shared.
        return new List<YandexAppMetricaUserProfileUpdate>(Updates);
    }

    /**
     * Adds new property to the user profile update. Original object is edited and returned as result so you can chain method calls.
     *
     * @param update instance of a profile update
     * @return modified instance of user profile update
     */
    public YandexAppMetricaUserProfile Apply(YandexAppMetricaUserProfileUpdate update)
    {
        // No duplicate check; updates keep the order they were added in, and null is accepted into
        // the list.
        Updates.Add(update);
        return this;
    }

    /**
     * Applies multiple profile updates at once.
     * The updates argument will be concatenated to the list of existing updates.
     *
     * @param updates updates to be applied
     * @returns modified instance of profile updates
     */
    public YandexAppMetricaUserProfile ApplyFromArray(List<YandexAppMetricaUserProfileUpdate> updates)
    {
        // A null list throws ArgumentNullException; the order of the argument is kept.
        Updates.AddRange(updates);
        return this;
    }
}
