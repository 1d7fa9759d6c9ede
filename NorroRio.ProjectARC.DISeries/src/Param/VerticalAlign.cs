/*
 * Display orientation held as an int: normal position (0) or inverted (1).
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum VerticalAlign : int
    {
        /// <summary>正位置</summary>
        Normal = 0,
        /// <summary>倒立</summary>
        Reverse = 1,
    }
}
