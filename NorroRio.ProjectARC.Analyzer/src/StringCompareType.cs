namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>How a text filter compares.</summary>
    public enum StringCompareType
    {
        All,
        Match,
        Contain,
        NotContain,
    }
}
