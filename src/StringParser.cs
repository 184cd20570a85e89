/// <summary>
/// Splits on every comma without trimming or dropping empties, so "a,,b" gives three items.
/// </summary>
public static class StringParser
{
    public static string[] StringToArray(string str)
    {
        return str.Split(new string[]{","}, System.StringSplitOptions.None);
    }
}
