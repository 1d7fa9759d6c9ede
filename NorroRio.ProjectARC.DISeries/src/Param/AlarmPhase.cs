/*
 * Selects normal or reverse alarm action, stored as a short.
 */
namespace NorroRio.ProjectARC.DISeries.Param
{
    public enum AlarmPhase : short
    {
        /// <summary>正動作</summary>
        Normal = 0,
        /// <summary>逆動作</summary>
        Reverse = 1,
    }
}
