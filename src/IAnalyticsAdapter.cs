/// <summary>
/// Sends a named event with a category, optionally with an integer value.
/// </summary>
public interface IAnalyticsAdapter
{
    void ReportEvent(string category, string name);
    void ReportEvent(string category, string name, int value);
}
