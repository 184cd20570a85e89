using System.Collections.Generic;

/// <summary>
/// yet another app singleton. Scripts work fine anywhere without any bindings, though no such analytics on unity side.
/// though there are disadvantages as well. What if you need some pre-settings on init? Edit prefab object which is instantiated on the very first start
/// and which contains SCRIPT, not placed on the scene MANUALLY. Such scripts are developed with place-on-scene
/// in mind so you SHOULD NOT manually instantiate additionall GameObject for this script.
/// </summary>
public class AnalyticsService : SingletonBehaviour<AnalyticsService>, IAnalyticsAdapter
{
    private List<IAnalyticsAdapter> adapters;

    private void Awake()
    {
        // The adapter list is built in Awake. Any ReportEvent call that reaches this object before
        // Awake runs would find it null.
        adapters = new List<IAnalyticsAdapter>();

        adapters.Add(new UAAdapter());
    }

    public void ReportEvent(string category, string name)
    {
        foreach (IAnalyticsAdapter adapter in adapters)
        {
            adapter.ReportEvent(category, name);
        }
    }

    /// <summary>
    /// The value overload carries numbers such as the level ID.
    /// </summary>
    public void ReportEvent(string category, string name, int value)
    {
        foreach (IAnalyticsAdapter adapter in adapters)
        {
            adapter.ReportEvent(category, name, value);
        }
    }
}
