using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Sends each event to Unity Analytics, with the category and the value in its data.
/// </summary>
public class UAAdapter : IAnalyticsAdapter
{
    public void ReportEvent(string category, string name)
    {
        Analytics.CustomEvent(name, new Dictionary<string, object> { { "category", category } });
    }

    public void ReportEvent(string category, string name, int value)
    {
        Analytics.CustomEvent(name, new Dictionary<string, object> { { "category", category }, { "value", value } });
    }
}
