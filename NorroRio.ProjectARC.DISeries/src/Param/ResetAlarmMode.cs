/*
 * Whether an alarm reset is requested: None is 0, Reset is 1.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum ResetAlarmMode : short
    {
        /// <summary>しない</summary>
        None = 0,
        /// <summary>する</summary>
        Reset = 1,
    }
}
