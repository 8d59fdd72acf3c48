/*
 * Sends a named analytics event carrying a single integer value under the given key.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

public class AnalyticsManager : Singleton<AnalyticsManager>
{
    public void CustomEvent(string tEventName, string tKey, int tValue)
    {
        Analytics.CustomEvent(tEventName, new Dictionary<string, object> { { tKey, tValue } });
    }
}
