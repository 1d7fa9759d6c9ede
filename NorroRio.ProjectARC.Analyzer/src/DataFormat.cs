namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>How a data column's values are shown.</summary>
    public enum DataFormat
    {
        Discrete,
    }
}
